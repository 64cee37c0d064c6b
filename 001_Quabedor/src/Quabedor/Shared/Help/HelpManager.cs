/*
 * Static wrapper around Windows Forms help that opens the stored help file either at a topic or at
 * its table of contents.
 */
using System;
using System.Windows.Forms;

namespace Quabedor.Shared.Help
{
	public class HelpManager
	{
		private static string _mainHelpPath = "";
		private static Control _owner = null;

		public static string MainHelpPath{
			get{
				return _mainHelpPath;
			}
			set{
				_mainHelpPath = value;
			}
		}

		public static Control Owner{
			get{
				return _owner;
			}
			set{
				// Only the first non-null owner sticks; any later assignment throws
				// ApplicationException.
				if(_owner == null)_owner = value;
				else throw new ApplicationException("Owner can only be set once");
			}
		}
	
		public static void ShowHelp(string topic){
			// Any failure while opening help is swallowed, so nothing is shown.
			try{
				System.Windows.Forms.Help.ShowHelp(_owner,_mainHelpPath,HelpNavigator.Topic,topic);
			}
			catch(Exception){}
		}

		public static void ShowHelp(){
			try{
				System.Windows.Forms.Help.ShowHelp(_owner,_mainHelpPath,HelpNavigator.TableOfContents);
			}
			catch(Exception){}
		}

	}
}
