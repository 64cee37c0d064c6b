/*
 * Static helpers read typed attribute values from an XML node, falling back to a caller default
 * when the attribute is absent or empty, and strip unwanted characters from strings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace XmlAttributes
{
	/// <summary>
	/// Summary description for XmlAttributeReader.
	/// </summary>
	[LicenseProviderAttribute(typeof(ComponentLicense))]
	internal class XmlAttributeReader
	{
		public XmlAttributeReader()
		{
			LicenseManager.Validate(typeof(XmlAttributeReader));
		}

		public static string GetStringAttribute(XmlNode isNULL, string keyword)
		{
			// A null node yields an empty string, whereas a node lacking the attribute yields
			// null.
			if (isNULL != null)
			{
				XmlAttribute xmlKeyword = isNULL.Attributes[keyword];
				return xmlKeyword == null ? null : xmlKeyword.Value;
			}
			else
				return "";
		}
		public static bool GetBoolAttribute(XmlNode isNULL, string keyword, bool defaultValue)
		{
			XmlAttribute xmlKeyword = isNULL.Attributes[keyword];
			if( xmlKeyword == null || xmlKeyword.Value.Length == 0 )
				return defaultValue;
			// XmlConvert accepts only true, false, 1 or 0, so a value such as "yes" raises
			// FormatException instead of using the default.
			return XmlConvert.ToBoolean(xmlKeyword.Value);
		}
		public static int GetIntAttribute(XmlNode isNULL, string keyword, int defaultValue)
		{
			XmlAttribute xmlKeyword = isNULL.Attributes[keyword];
			if( xmlKeyword == null || xmlKeyword.Value.Length == 0 )
				return defaultValue;
			return XmlConvert.ToInt32(xmlKeyword.Value);
		}
		public static decimal GetDecimalAttribute(XmlNode isNULL, string keyword, decimal defaultValue)
		{
			XmlAttribute xmlKeyword = isNULL.Attributes[keyword];
			if( xmlKeyword == null || xmlKeyword.Value.Length == 0 )
				return defaultValue;
			return XmlConvert.ToDecimal(xmlKeyword.Value);
		}
		public static System.Type GetTypeAttribute(XmlNode isNULL, string keyword, System.Type defaultValue)
		{
			XmlAttribute xmlKeyword = isNULL.Attributes[keyword];
			if( xmlKeyword == null || xmlKeyword.Value.Length == 0 )
				return defaultValue;
			// Type.GetType returns null for an unresolvable name, so defaultValue applies only to
			// missing or empty attributes.
			return System.Type.GetType(xmlKeyword.Value);
		}
		public static string RemovePattern(string stringToConvert)
		{
			// Drops every character outside letters, digits and the listed symbols; for example "a
			// b@c" becomes "abc".
			return Regex.Replace(stringToConvert, @"([^a-zA-Z0-9.^_`|~!#$%&'*+/=?{}-])", "");
		}
		
	}
}
