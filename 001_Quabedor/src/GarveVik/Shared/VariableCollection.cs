/*
 * Keeps ICalculatorVariable objects in an ArrayList behind ICollection, and hands enumeration,
 * counting, copying and synchronization to that list. Variables are added, inserted, removed and
 * looked up through typed methods, and IFormula exposes one of these collections as its parameter
 * variables.
 */
using System;
using System.Collections;

namespace GarveVik.Shared
{
	/// <summary>
	/// Summary description for VariableCollection.
	/// </summary>
	public class VariableCollection : ICollection
	{
		protected ArrayList list;
		public VariableCollection()
		{
			this.list=new ArrayList ();
		}

		public void Add(ICalculatorVariable calcVar)
		{
			this.list.Add (calcVar);
		}

		public void Clear()
		{
			this.list.Clear ();
		}

		/// <summary>
		/// Scans for the same reference with ==, removes it and stops, so a variable that is not
		/// present leaves the list unchanged. The break ends the enumeration right after the list
		/// is modified.
		/// </summary>
		public void Remove(ICalculatorVariable calcVar)
		{
			foreach (ICalculatorVariable cv in this)
			{
				if(cv==calcVar)
				{
					this.list.Remove (calcVar);
					break;
				}
			}
		}

		/// <summary>
		/// Reads out of range give null, and writes out of range do nothing.
		/// </summary>
		public ICalculatorVariable this[int index]
		{
			get
			{
				if((index>=0)&&(index<this.list.Count))
				{
					return (ICalculatorVariable)this.list[index];
				}
				else
				{
					return null;
				}
			}
			set
			{
				if((index>=0)&&(index<this.list.Count))
				{
					this.list[index]=value;
				}
			}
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

		public void RemoveAt(int index)
		{
			this.list.RemoveAt (index);
		}

		public void Insert(int index, ICalculatorVariable value)
		{
			this.list.Insert (index, value);
		}

		public bool Contains(ICalculatorVariable value)
		{
			return this.list.Contains (value);
		}

		public int IndexOf(ICalculatorVariable value)
		{
			return this.list.IndexOf (value);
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
