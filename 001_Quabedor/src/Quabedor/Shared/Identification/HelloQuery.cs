/*
 * Query base with a Success flag that subclasses set; it starts false.
 */
namespace Quabedor.Shared.Identification{
	public abstract class HelloQuery : Query{
		protected bool _success =false;
		public bool Success{
			get{
				return _success;
			}
		}

	}
}
