/*
 * Attribute that can be applied several times to almost any target and is not inherited, carrying
 * enabled, shared and persistent flags and a message. Its settings use Get/Set methods rather than
 * properties, so C# attribute syntax cannot set them by name. Usages get the constructor defaults,
 * and values change only on instances obtained through reflection.
 */
using System;
using System.Runtime.InteropServices;

namespace LicensingAttributes
{
	[ComVisible(true)]
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
	internal sealed class LicenseFeatureAttribute : Attribute
	{
		private bool enabled;

		private bool shared;

		private bool persistent;

		private string message;

		public bool GetEnabled()
		{
			return enabled;
		}

		public void SetEnabled(bool value)
		{
			enabled = value;
		}

		public bool GetShared()
		{
			return shared;
		}

		public void SetShared(bool value)
		{
			shared = value;
		}

		public string GetMessage()
		{
			return message;
		}

		public void SetMessage(string value)
		{
			message = value;
		}

		public bool GetPersistent()
		{
			return persistent;
		}

		public void SetPersistent(bool value)
		{
			persistent = value;
		}

		/// <summary>
		/// All three flags default to true, and the message comes from string-table entry 37527.
		/// </summary>
		public LicenseFeatureAttribute()
		{
			enabled = true;
			shared = true;
			persistent = true;
			message = StringTable.GetString(37527);
		}
	}
}
