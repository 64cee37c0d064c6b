/*
 * Event data for a message box request. Text, caption, button set, default button and icon are
 * fixed at construction, and the handler writes its choice back through the settable Result.
 * ExceptionMessageEventArgs adds an exception and forces the Error icon in every constructor
 * except the one that takes an explicit icon.
 */
using System;

namespace Quabedor.Shared
{

	public class MessageEventArgs : EventArgs{
		public enum Buttons{
			AbortRetryIgnore,
			OK,
			OKCancel,
			RetryCancel,
			YesNo,
			YesNoCancel
		}

		public enum DefaultButtons{
			Button1,
			Button2,
			Button3
		}

		public enum Icons{
			Asterisk,
			Error,
			Exclamation,
			Hand,
			Information,
			None,
			Question,
			Stop,
			Warning
		}

		public enum Results{
			Abort,
			Cancel,
			Ignore,
			No,
			None,
			OK,
			Retry,
			Yes
		}

		/// <summary>
		/// No constructor sets _result, so Result reads Results.Abort, the first enum value, until
		/// a handler assigns it.
		/// </summary>
		protected Results _result;
		protected DefaultButtons _defaultButton;
		protected Buttons _button;
		protected Icons _icon;

		protected string _text="";
		protected string _caption="";

		/// <summary>
		/// Fills in placeholder text and caption, the OK button, the first default button and no
		/// icon.
		/// </summary>
		public MessageEventArgs(){
			_text = "Default text";
			_caption = "Default Caption";
			_button = Buttons.OK;
			_defaultButton = DefaultButtons.Button1;
			_icon = Icons.None;
		}

		public MessageEventArgs(string text, string caption){
			_text = text;
			_caption = caption;
			_button = Buttons.OK;
			_defaultButton = DefaultButtons.Button1;
			_icon = Icons.None;

	
		}

		public MessageEventArgs(string text, string caption, Buttons button){
			_text = text;
			_caption = caption;
			_button = button;
			_defaultButton = DefaultButtons.Button1;
			_icon = Icons.None;
		}

		public MessageEventArgs(string text, string caption, Buttons button, DefaultButtons defaultButton, Icons icon){
			_text = text;
			_caption = caption;
			_button = button;
			_defaultButton = defaultButton;
			_icon = icon;
		}
		
		public virtual string Text{
			get{
				return _text;
			}
		}

		public virtual string Caption{
			get{
				return _caption;
			}
		}

		public virtual Buttons Button{
			get{
				return _button;
			}
		}

		public virtual DefaultButtons DefaultButton{
			get{
				return _defaultButton;
			}
		}

		public virtual Icons Icon{
			get{
				return _icon;
			}
		}

		public virtual Results Result{
			get{
				return _result;
			}
			set{
				_result = value;
			}
		}
	}


	public class ExceptionMessageEventArgs : MessageEventArgs{
		protected Exception _exception = null;
		

		/// <summary>
		/// Keeps the base parameterless defaults and changes only the icon; the exception stays
		/// null.
		/// </summary>
		public ExceptionMessageEventArgs(){
			_icon = Icons.Error;
		}

		/// <summary>
		/// The only overload that keeps the caller's icon instead of forcing Error.
		/// </summary>
		public ExceptionMessageEventArgs(string text, string caption, Buttons button, DefaultButtons defaultButton, Icons icon, Exception ex):base(
			text, caption, button, defaultButton, icon){
			_exception = ex;
		}

		/// <summary>
		/// Goes through the two-argument base constructor, so the buttons are OK with Button1 as
		/// the default before the icon is set to Error.
		/// </summary>
		public ExceptionMessageEventArgs(string text, string caption, Exception ex):base(text, caption){
			_exception = ex;
			_icon = Icons.Error;
		}

		public ExceptionMessageEventArgs(string text, string caption, Buttons button, Exception ex):base(text, caption, button){
			_exception = ex;
			_icon = Icons.Error;
		}

		public Exception Exception{
			get{return _exception;}
		}




	}

}
