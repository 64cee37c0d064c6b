/*
 * Wraps an ArrayList so that it holds IFormula objects behind ICollection, and hands enumeration,
 * counting, copying and synchronization straight to that list. Typed Add, Insert, Remove, IndexOf
 * and Contains methods take IFormula values, and the indexer casts each stored item back to
 * IFormula.
 */
using System;
using System.Collections;

namespace GarveVik.Shared
{


	/// <summary>
	/// Summary description for FormulaCollection.
	/// </summary>
	public class FormulaCollection : ICollection
	{
		protected ArrayList list;
		
		public FormulaCollection()
		{
			list=new ArrayList();
		}

		#region System.Collections.IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator ();
		}

		#endregion

		#region System.Collections.ICollection Members

		public bool IsSynchronized
		{
			get
			{
				return this.list.IsSynchronized;
			}		
		}

		public int Count
		{
			get
			{
				return this.list.Count;
			}
		}

		public void CopyTo(Array array, int index)
		{
			this.list.CopyTo (array, index);
		}

		public object SyncRoot
		{
			get
			{
				return this.list.SyncRoot;
			}
		}

		#endregion

		#region System.Collections.IList Members

		public bool IsReadOnly
		{
			get
			{
				return this.list.IsReadOnly;
			}			
		}

		/// <summary>
		/// Reads outside 0..Count-1 return null rather than throwing, and writes there are silently
		/// ignored, so the indexer cannot append; with two items, this[2] yields null.
		/// </summary>
		public IFormula this[int index]
		{
			get
			{
				if((index>=0)&&(index<list.Count))
				{
					return (IFormula)this.list[index];
				}
				else
				{
					return null;
				}
			}
			set
			{
				if((index>=0)&&(index<list.Count))
				{
					this.list[index]=value;
				}
			}
		}

		public void RemoveAt(int index)
		{
			this.list.RemoveAt (index);
		}

		public void Insert(int index, IFormula value)
		{
			this.list.Insert (index, value);
		}

		public void Remove(IFormula value)
		{
			this.list.Remove (value);
		}

		public bool Contains(IFormula value)
		{
			return this.list.Contains (value);
		}

		public void Clear()
		{
			this.list.Clear ();
		}

		public int IndexOf(IFormula value)
		{
			return this.list.IndexOf (value);
		}

		/// <summary>
		/// Returns the zero-based slot the formula landed in, which equals the Count before the
		/// call.
		/// </summary>
		public int Add(IFormula value)
		{
			return this.list.Add (value);
		}

		public bool IsFixedSize
		{
			get
			{
				return this.list.IsFixedSize;
			}
		}
		#endregion
	}
}
