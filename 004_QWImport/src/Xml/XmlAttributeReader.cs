/*
 * Reads typed values from XML attributes, returning the caller's default when an attribute is
 * missing or empty. Conversion uses XmlConvert, so values must be in XML Schema form rather than a
 * culture's format. A static constructor runs the key token check and license validation before
 * first use.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace Xml
{
    [LicenseProvider(typeof(yfUrAT4qMYme8dIxM8.LicenseService))]
    internal class XmlAttributeReader
    {
        /// <summary>
        /// A missing attribute gives null, while a null node gives the string from
        /// ProtectionHelper.nnWX06oxZx(0) instead.
        /// </summary>
        public static string GetAttributeValue(XmlNode node, string name)
        {
            if (node != null)
            {
                XmlAttribute attribute = node.Attributes[name];
                if (attribute == null)
                    return null;
                return attribute.Value;
            }
            else
                return QPispxbdq8c1J1y6QB.ProtectionHelper.nnWX06oxZx(0);
        }

        /// <summary>
        /// XmlConvert.ToBoolean accepts "true", "false", "1" and "0", ignoring surrounding
        /// whitespace; any other value throws FormatException. Unlike GetAttributeValue, a null
        /// node throws here.
        /// </summary>
        public static bool GetBoolAttribute(XmlNode node, string name, bool defaultValue)
        {
            XmlAttribute attribute = node.Attributes[name];
            if (attribute == null || attribute.Value.Length == 0)
                return defaultValue;
            return XmlConvert.ToBoolean(attribute.Value);
        }

        /// <summary>
        /// "007" gives 7, but "1e3" or "1.0" throws FormatException, and values beyond the Int32
        /// range throw OverflowException.
        /// </summary>
        public static int GetIntAttribute(XmlNode node, string name, int defaultValue)
        {
            XmlAttribute attribute = node.Attributes[name];
            if (attribute == null || attribute.Value.Length == 0)
                return defaultValue;
            return XmlConvert.ToInt32(attribute.Value);
        }

        /// <summary>
        /// The decimal separator is always '.', whatever the culture, so "1.5" gives 1.5m.
        /// </summary>
        public static decimal GetDecimalAttribute(XmlNode node, string name, decimal defaultValue)
        {
            XmlAttribute attribute = node.Attributes[name];
            if (attribute == null || attribute.Value.Length == 0)
                return defaultValue;
            return XmlConvert.ToDecimal(attribute.Value);
        }

        /// <summary>
        /// If the name is non-empty but cannot be resolved, Type.GetType returns null, not
        /// defaultValue.
        /// </summary>
        public static Type GetTypeAttribute(XmlNode node, string name, Type defaultValue)
        {
            XmlAttribute attribute = node.Attributes[name];
            if (attribute == null || attribute.Value.Length == 0)
                return defaultValue;
            return System.Type.GetType(attribute.Value);
        }

        /// <summary>
        /// Removes every match of the pattern returned by ProtectionHelper.nnWX06oxZx(12).
        /// </summary>
        public static string RemoveMatches(string input)
        {
            return System.Text.RegularExpressions.Regex.Replace(input, QPispxbdq8c1J1y6QB.ProtectionHelper.nnWX06oxZx(12), "");
        }
        static XmlAttributeReader()
        {
            if (QPispxbdq8c1J1y6QB.ProtectionHelper.USSC7wKV91(System.Convert.ToBase64String(typeof(XmlAttributeReader).Assembly.GetName().GetPublicKeyToken()), "u7cvEmSEA") != "UC2oiBqKq2by0G6hO5b2liBKJ97NWhdfzPUL0fYmwpA=")
            {
                while (true)
                {
                    QPispxbdq8c1J1y6QB.ProtectionHelper.ce4DmfsmSrOT856tDgfrkMb();
                }
            }
            LicenseManager.Validate(typeof(XmlAttributeReader));
        }
    }
}
