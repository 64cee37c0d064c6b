/*
 * Holds three optional queries, for model, firmware and id, each null until assigned; the virtual
 * properties let subclasses supply them differently.
 */
namespace Quabedor.Shared.Identification
{
	public class IdentificationQuerySet{

		private Query _modelQuery = null;
		private Query _firmwareQuery = null;
		private Query _idQuery  =null;

		public IdentificationQuerySet(){
		}

		public virtual Query ModelQuery{
			get{
				return _modelQuery;
			}
			set{
				_modelQuery = value;
			}
		}

		public virtual Query FirmwareQuery{
			get{
				return _firmwareQuery;
			}
			set{
				_firmwareQuery = value;
			}
		}
		public virtual Query IdQuery{
			get{
				return _idQuery;
			}
			set{
				_idQuery = value;
			}
		}

	
	}
}
