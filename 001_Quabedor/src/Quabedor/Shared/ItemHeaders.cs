using System;
using System.Collections;

namespace Quabedor.Shared
{
	public class ItemHeaders : IEnumerable
	{
		private string[] _headers = null;

		public ItemHeaders (string[] headers)
		{
			ValidateHeaders(headers);
			_headers = headers;
		}

		/// <summary>
		/// True when this header list is a prefix of the given one; an equal-length match counts as
		/// a prefix.
		/// </summary>
		public bool Compare(ItemHeaders headers)
		{
			//Check to see if headers is an instance of this object
			if(headers.Equals(this)) return true;

			//Fail if this instance is longer than the object passed in
			if(_headers.Length > headers._headers.Length) return false;

			//Make sure every item in this instance appears in object passed in
			for(int i = 0; i < _headers.Length; i++)
			{
				// Compares with string equality, so case matters.
				if(_headers[i] != headers[i]) return false;
			}
 
			//Return true if all items match
			return true;
		}
		
		public string this[int index]
		{
			get{return this._headers[index];}
		}

		public int Count
		{
			get{return this._headers.Length;}
		}

		/// <summary>
		/// Rejects duplicates and "name" in any casing; a null entry makes Hashtable.Add throw
		/// ArgumentNullException, which is not wrapped.
		/// </summary>
		private void ValidateHeaders(string[] headers)
		{
			Hashtable htTest = new Hashtable();
			foreach(string header in headers)
			{
				//Test for duplicate headers
				try
				{
					htTest.Add(header, header);
				}
				catch(ArgumentException ae)
				{
					throw new ApplicationException("Duplicate item in header array", ae);
				}

				//Test for "Name" 
				if(header.ToLower() == "name")
				{
					throw new ApplicationException("\"Name \" cannot be used as header value because it is reserved");
				}
			}			
		}

		public IEnumerator GetEnumerator()
		{
			return this._headers.GetEnumerator();
		}
	}
}
