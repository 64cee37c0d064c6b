/*
 * Implements IListItem with the same text, value and child handling as List. Its child array
 * starts null, and every member that touches the array handles that. The id comes from hashing
 * name, description and text joined together. When text is null, the constructor stops early and
 * leaves both text and id empty.
 */
using System;
using System.Collections;

namespace Quabedor.Shared
{
	public class ListItem : IListItem
	{
		private string _text = "";
		private string _description = "";
		private string _name = "";
		private string _id = "";
		private IUiElement[] _elements = null;
		private ItemHeaders _itemHeaders = null;
		private Hashtable _values = new Hashtable();

		public ListItem (string name, string text, string description)
		{
			this._name = name;
			this._description = description;

			// With null text, _text and _id stay "", so every such item shares the id "" whatever
			// its name.
			if(text == null) return;
			
			this._text = text;
			string temp = name + description + text; 
			this._id = temp.GetHashCode().ToString();
		}

		/// <summary>
		/// The chained constructor runs first, so elements are stored even when its null-text early
		/// return has fired.
		/// </summary>
		public ListItem (string name, string text, string description, IUiElement[] elements) : this(name, text, description)
		{
			this._elements = elements;
		}

		public ItemHeaders ItemHeaders
		{
			get{return this._itemHeaders;}
			set{this._itemHeaders = value;}
		}

		public void AddValue(string itemHeader, string value)
		{
			// The first value for a header wins, and later adds are ignored.
			if(!_values.ContainsKey(itemHeader)) _values.Add(itemHeader, value);
		}

		public string GetValue(string itemHeader)
		{
			if(_values.ContainsKey(itemHeader)) return (string)_values[itemHeader]; else return "";
		}

		public override string ToString()
		{
			return String.Format("Type: {0}\nName: {1}\nText: {2}\nDescription: {3}",
				this.GetType().Name, this._name, this._text, this._description);
		}

		public virtual Icons Icons
		{
			get{return Quabedor.Shared.Icons.GetDefaultIcons();}
		}

		public string Text
		{
			get{return this._text;}
		}

		public string Description
		{
			get{return this._description;}
		}

		public string Name
		{
			get{return this._name;}
		}

		public UiElementExecute Execute
		{
			get{return null;}
		}

		public bool Enabled
		{
			get{return false;}
		}

		
		public IUiElement[] GetUiElements()
		{
			// Callers always get an array, never null; it is empty until an element is added.
			if(this._elements == null) return (IUiElement[])(new ArrayList()).ToArray(typeof(IUiElement));
			else return this._elements;
		}

		public void SetUiElements(IUiElement[] elements)
		{
			this._elements = elements;
		}

		public void AddUiElement(IUiElement element)
		{
			ArrayList al = null;
			// Handles the null start; RemoveUiElement then has nothing to remove.
			if(this._elements != null) al = new ArrayList(this._elements);
			else al = new ArrayList();
			al.Add(element);
			this._elements = (IUiElement[])al.ToArray(typeof(IUiElement));
		}

		public void RemoveUiElement(IUiElement element)
		{
			if(this._elements == null) return;
			ArrayList al = new ArrayList(this._elements);
			// Removes only the first matching reference; the array is rebuilt even when nothing
			// matched.
			al.Remove(element);
			this._elements = (IUiElement[])al.ToArray(typeof(IUiElement));
		}

		public virtual string GetId()
		{
			return this._id;
		}
	}
}
