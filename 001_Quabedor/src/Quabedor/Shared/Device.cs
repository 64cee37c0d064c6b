/*
 * Abstract base for devices that are also UI elements. It stores the working directory and device
 * info given at construction, and holds a protected connection field that subclasses may assign.
 * Model, firmware, status, id, value lookup, connection changes, change events and every UI member
 * are left to subclasses. DisconnectedInfo is a connection description that reports the
 * Disconnected communication type.
 */
using System.ComponentModel;

namespace Quabedor.Shared
{
	public abstract class DeviceBase: IDevice, IUiElement
	{
		private string _workingDirectory = "";
		protected IConnectionInfo _connectionInfo = null;
		private IDeviceInfo _deviceInfo;


		public DeviceBase(string workingDirectory, IDeviceInfo deviceInfo)
		{
			_deviceInfo =  deviceInfo;
			_workingDirectory = workingDirectory;
		}

		public DeviceBase(string workingDirectory, IDeviceInfo deviceInfo, IConnectionInfo connectionInfo){
			_deviceInfo =  deviceInfo;
			_workingDirectory = workingDirectory;
		}





		#region IDevice Members
		public IDeviceInfo DeviceInfo{
			get{
				return _deviceInfo;
			}
		}

		public string WorkingDirectory{
			get{
				return _workingDirectory;
			}
		}


		#endregion

		#region IDevice Members

		public abstract event ChangeEventHandler OnChange;

		public abstract string Model
		{
			get;
		}

		public abstract string Firmware
		{
			get;
		}

		public abstract string Status
		{
			get;
		}

		public abstract string Id
		{
			get;
		}



		public abstract string GetValue(string itemHeader);

        public abstract void SetConnection(IConnectionInfo connection);

        /// <summary>
        /// Returns the protected field as-is, so it stays null until a subclass assigns it.
        /// </summary>
        public virtual IConnectionInfo CurrentConnection{
			get{
                return _connectionInfo;
			}
		}


		#endregion

		#region IUiElement Members

		public abstract Icons Icons
		{
			get;
		}

		public abstract string Text
		{
			get;
		}

		public abstract string Description
		{
			get;
		}

		public abstract string Name
		{
			get;
		}

		public abstract UiElementExecute Execute
		{
			get;
		}

		public abstract bool Enabled
		{
			get;
		}

		public abstract IUiElement[] GetUiElements();
		#endregion

		#region IUiElement Members


	

		public abstract ItemHeaders ItemHeaders
		{
			get;
		}

		#endregion

	}
	

	public class DisconnectedInfo : IConnectionInfo{
		public DisconnectedInfo(){}

		/// <summary>
		/// Fixed display text that matches the Disconnected communication type reported below.
		/// </summary>
		public override string ToString(){
			return "Disconnected";
		}

		public CommType CommType{
			get{
				return Shared.CommType.Disconnected;
			}
		}
	}

}
