/*
 * Static helpers read attributes from XML configuration nodes by looking up the named attribute
 * and converting its text with invariant-culture XmlConvert parsing. The bool, int, decimal and
 * Type readers return the caller's default when the attribute is absent or empty. RemoveMatches
 * strips lines wrapped in braces from text.
 */
using System;
using System.Web;
using System.Xml;
using System.Text.RegularExpressions;
using App.Resolving;

namespace App.Configuration
{
    internal class XmlAttributeReader
    {
        public static string ReadStringAttribute(XmlNode node, string name)
        {
            // A null node gives an empty string, but a missing attribute gives null, so callers
            // can get two different empty results.
            if (node == null)
                return "";


            XmlAttribute attr = node.Attributes[name];
            if (attr == null)
                return null;

            return attr.Value;
        }
        public static bool ReadBoolAttribute(XmlNode node, string name, bool def)
        {
            XmlAttribute attr = node.Attributes[name];
            if (attr == null || attr.Value.Length == 0)
                return def;

            // XmlConvert.ToBoolean accepts true, false, 1 and 0, and throws FormatException for
            // any other text.
            return XmlConvert.ToBoolean(attr.Value);
        }
        public static int ReadIntAttribute(XmlNode node, string name, int def)
        {
            XmlAttribute attr = node.Attributes[name];
            if (attr == null || attr.Value.Length == 0)
                return def;

            // Because parsing is culture-invariant, "1,000" throws instead of reading as 1000.
            return XmlConvert.ToInt32(attr.Value);
        }
        public static decimal ReadDecimalAttribute(XmlNode node, string name, decimal def)
        {
            XmlAttribute attr = node.Attributes[name];
            if (attr == null || attr.Value.Length == 0)
                return def;

            return XmlConvert.ToDecimal(attr.Value);
        }
        public static Type ReadTypeAttribute(XmlNode node, string name, Type def)
        {
            XmlAttribute attr = node.Attributes[name];
            if (attr == null || attr.Value.Length == 0)
                return def;

            // Type.GetType returns null for a name it cannot resolve, so the default covers only a
            // missing or empty attribute.
            return Type.GetType(attr.Value);
        }
        public static string RemoveMatches(string value)
        {
            // Because of the m flag, ^ and $ also match at line breaks, so a braced line is
            // removed even inside longer text; without the s flag a match stays on one line.
            return Regex.Replace(value, @"(?imx)^\{(.+)\}$", "");
        }
    }
}
