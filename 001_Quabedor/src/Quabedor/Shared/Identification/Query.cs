/*
 * Abstract query with a command string, an origin, a parsed Value, the raw reply and a timeout
 * value.
 */
namespace Quabedor.Shared.Identification{
	public abstract class Query
	{
		public Query(){
		}
		protected string _value = "";
		protected string _rawValue = "";
		protected int _timeout = 3000;
		private bool _match = false;
		private object _tag = null;

		/// <summary>
		/// The base only stores the raw data as RawValue and returns false; Value stays empty
		/// unless an override sets _value.
		/// </summary>
		public virtual bool Parse(string data){
			_rawValue = data;
            return false;
		}
		public abstract string Command{
			get;
		}
		public abstract IIdentification Origin{
			get;
		}
		public virtual string Value{
			get{
				return _value;
			}
		}

		public virtual string RawValue{
			get{
				return _rawValue;
			}
		}

		public virtual int TimeOut{
			get{
				return _timeout;
			}
		}

		internal object Tag{
			get{
				return _tag;
			}
			set{
				_tag = value;
			}
		}

		public virtual bool Match{
			get{
				return _match;
			}
		}

		/// <summary>
		/// Match and Tag can be changed only from inside this assembly.
		/// </summary>
		internal void SetMatch(bool match){
			_match = match;
		}
	
	}
}
