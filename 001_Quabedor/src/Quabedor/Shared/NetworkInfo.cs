/*
 * Defines the connection kinds and IConnectionInfo, and implements it for a network endpoint made
 * of an IP address and a port.
 */
using System;
using System.Text;
using System.Net;

namespace Quabedor.Shared
{
	/// <summary>
	/// Serial is 1, so Network is 2 and Disconnected is 3; no member is named for 0.
	/// </summary>
	public enum CommType{Serial=1, Network, Disconnected}

	public interface IConnectionInfo
	{
		string ToString();
		CommType CommType{get;}
	}

	public class NetworkInfo : IConnectionInfo
	{
		private string _ipAddress;
		private int _port = 0;

		public NetworkInfo(string ipAddress, int port)
		{
			this._ipAddress = ipAddress;
			this._port = port;
		}

		public string IPAddress
		{
			get{return this._ipAddress;}
			set
			{
				// Parse is used only to validate. A bad string throws FormatException and keeps
				// the old address. The constructor skips this check.
				try
				{
					System.Net.IPAddress.Parse(value);
				} 
				catch (FormatException)
				{
					throw;
				}
				this._ipAddress = value;
			}
		}

		public int Port
		{
			get{return this._port;}
			set{this._port = value;}
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(String.Format("IP Address: {0}\n", this._ipAddress));
			sb.Append(String.Format("Port: {0}\n", this._port.ToString()));
			return sb.ToString();
		}

		public CommType CommType
		{
			get{return CommType.Network;}
		}
	}
}
