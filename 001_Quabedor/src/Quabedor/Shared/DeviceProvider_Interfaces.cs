/*
 * Defines the contracts for showing devices, lists and list items as UI elements, plus delegates
 * for actions, messages and change notices. IUiElement is the common base that IList, IListItem
 * and IDevice extend, so all three can sit in one tree returned by GetUiElements. Each element
 * shows its columns through ItemHeaders and GetValue.
 */
using System;
using System.Collections;

namespace Quabedor.Shared
{
	public delegate void UiElementExecute(object sender);
	public delegate void MessageHandler(object sender, MessageEventArgs e);
	public delegate void ChangeEventHandler(object sender, EventArgs e);
	
	public interface IUiElement
	{
		Icons Icons{get;}
		string Text{get;}
		string Description{get;}
		string Name{get;}
		/// <summary>
		/// Null means the element has no action, which is what List and ListItem return.
		/// </summary>
		UiElementExecute Execute{get;}
		bool Enabled{get;}
		IUiElement[] GetUiElements();
		ItemHeaders ItemHeaders{get;}
		string GetValue(string itemHeader);
	}

	public interface IList : IUiElement
	{
		string GetId();
	}

	public interface IListItem : IUiElement
	{
		string GetId();
	}

	public interface IDevice : IUiElement
	{
		event ChangeEventHandler OnChange;
		string Model{get;}
		string Firmware{get;}
		string WorkingDirectory{get;}
		IDeviceInfo DeviceInfo{get;}
		string Status{get;}
		string Id{get;}
		void SetConnection(IConnectionInfo connection);
		IConnectionInfo CurrentConnection{get;}
	}

	public interface ISerialSupport
	{
		int[] Baudrates{get;}
		int[] Databits{get;}
		string[] Parities{get;}
		int[] Stopbits{get;}
		string[] DetectionSendString{get;}
		string[] DetectionReplyString{get;}
	}

	public interface INotification
	{
		event LogMessageHandler LogMessage;
		event MessageHandler Message;
		event ShowFormHandler ShowForm;
	}
}
