/*
 * Implements IList as an in-memory UI node that holds text, child elements and string values per
 * header. Its id is the string form of the hash of name, description and text, so lists with equal
 * strings share an id. Each add or remove replaces the child array with a new copy built through
 * an ArrayList.
 */
using System;
using System.Collections;

namespace Quabedor.Shared
{
	public class List : IList
	{
		private string _text = "";
		private string _description = "";
		private string _name = "";
		private string _id = ""; 
		/// <summary>
		/// Starts as an empty array rather than null, unlike ListItem.
		/// </summary>
		private IUiElement[] _elements = new IUiElement[0];
		private ItemHeaders _itemHeaders = null;
		private Hashtable _values = new Hashtable();

		public List (string name, string text, string description)
		{
			this._name = name;
			this._description = description;
			this._text = text;
			string temp = name + description + text; 
			// For example, name "a", description "b" and text "c" hash the string "abc". Name "ab"
			// with description "c" and empty text hashes the same string.
			this._id = temp.GetHashCode().ToString();
		}

		public List (string name, string text, string description, IUiElement[] elements)
		{
			this._name = name;
			this._description = description;
			this._text = text;
			this._elements = elements;
			string temp = name + description + text; 
			this._id = temp.GetHashCode().ToString();
		}

		public ItemHeaders ItemHeaders
		{
			get{return this._itemHeaders;}
			set{this._itemHeaders = value;}
		}

		public void AddValue(string itemHeader, string value)
		{
			// A second value for the same header is ignored, so the first one stays.
			if(!_values.ContainsKey(itemHeader)) _values.Add(itemHeader, value);
		}

		public string GetValue(string itemHeader)
		{
			// A missing header yields an empty string, not null.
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
			// Reached only after SetUiElements(null); in that case a new empty array is returned.
			if(this._elements == null) return (IUiElement[])(new ArrayList()).ToArray(typeof(IUiElement));
			else return this._elements;
		}

		public void SetUiElements(IUiElement[] elements)
		{
			this._elements = elements;
		}

		public void AddUiElement(IUiElement element)
		{
			ArrayList al = new ArrayList(this._elements);
			al.Add(element);
			this._elements = (IUiElement[])al.ToArray(typeof(IUiElement));
		}

		public void RemoveUiElement(IUiElement element)
		{
			ArrayList al = new ArrayList(this._elements);
			// Removes only the first matching reference; if the element is absent, the contents
			// stay the same.
			al.Remove(element);
			this._elements = (IUiElement[])al.ToArray(typeof(IUiElement));
		}

		public virtual string GetId()
		{
			return this._id;
		}
	}
}
