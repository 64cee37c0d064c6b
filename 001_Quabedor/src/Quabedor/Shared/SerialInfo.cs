/*
 * Describes a serial connection (port number, baud rate, data bits, stop bits, parity and flow
 * control) as an IConnectionInfo of type Serial. The two constructors differ only in how the port
 * arrives: as a number or as a name such as "COM3" that is parsed into one. ToString writes one
 * newline-terminated line per setting. It prints data and stop bits as numbers and parity and flow
 * control by name.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Quabedor.Shared
{
	/// <summary>
	/// Each enum value equals the count it names, so casting to int gives the 1, 2, 7 or 8 that
	/// ToString prints.
	/// </summary>
	public enum StopBits{One = 1, Two}
	public enum Parity{None=0, Even, Odd, Mark, Space}
	public enum DataBits{Seven = 7, Eight = 8}

	/// <summary>
	/// Both equals Software | Hardware (1 | 2 = 3), so ToString prints "Both" for that combination.
	/// </summary>
	[Flags] 
	public enum FlowControl{None = 0, Software = 1, Hardware = 2,Both = 3}

	public class SerialInfo : IConnectionInfo
	{
		private int _commPort = 1;
		private int _baudRate = 115200;
		private DataBits _dataBits;
		private FlowControl _flowControl;
		private Parity _parity;
		private StopBits _stopBits;

		public SerialInfo(int port, int baudrate, DataBits dataBits, StopBits stopBits, Parity parity, FlowControl flowControl)
		{
			this.CommPort = port;
			this.BaudRate = baudrate; 
			this.DataBits = dataBits;
			this.StopBits = stopBits;
			this.Parity = parity;
			this.FlowControl = flowControl;	
				
		}

		public SerialInfo(string port, int baudrate, DataBits dataBits, StopBits stopBits, Parity parity, FlowControl flowControl)
		{
			// For example, "com3:" becomes "COM3:", then "3:", then "3", which parses to 3. Any
			// text that leaves non-digits makes int.Parse throw.
			string s = port.ToUpper().Replace("COM", "");
			s = s.Replace(":", "");
			this.CommPort = int.Parse(s);
			this.BaudRate = baudrate;
			this.DataBits = dataBits;
			this.StopBits = stopBits;
			this.Parity = parity;
			this.FlowControl = flowControl;		
		}

		public int CommPort
		{
			get{return this._commPort;}
			set{this._commPort = value;}
		}

		public int BaudRate
		{
			get{return this._baudRate;}
			set{this._baudRate = value;}
		}

		public DataBits DataBits
		{
			get{return this._dataBits;}
			set{this._dataBits = value;}
		}

		public FlowControl FlowControl
		{
			get{return this._flowControl;}
			set{this._flowControl = value;}
		}

		public Parity Parity
		{
			get{return this._parity;}
			set{this._parity = value;}
		}

		public StopBits StopBits
		{
			get{return this._stopBits;}
			set{this._stopBits = value;}
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(String.Format("COM port: COM{0}\n", this._commPort));
			sb.Append(String.Format("Baud rate: {0}\n", this._baudRate));
			sb.Append(String.Format("Data bits: {0}\n", (int)this._dataBits));
			sb.Append(String.Format("Stop bits: {0}\n", (int)this._stopBits));
			sb.Append(String.Format("Parity: {0}\n", this._parity));
			sb.Append(String.Format("Flow control: {0}\n", this._flowControl));
			return sb.ToString();
		}

		public CommType CommType
		{
			get{return CommType.Serial;}
		}
	}
}
