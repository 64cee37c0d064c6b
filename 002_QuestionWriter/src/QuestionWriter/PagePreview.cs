using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace QuestionWriter
{
    /// <summary>
    /// A plain view of the selected question and its answers. It stands in for the Flash preview of
    /// the first version, which cannot run here.
    /// </summary>
    public class PagePreview : TextBox
    {
        public PagePreview()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Vertical;
        }

        public void ShowNode(XmlNode node)
        {
            StringBuilder text = new StringBuilder();
            foreach (XmlNode part in node.SelectNodes("title|text|choice|answer|pair|item|value"))
            {
                string line = part.InnerText;
                if (part.Name == "choice")
                {
                    line = (((XmlElement)part).GetAttribute("correct") == "true" ? "(*) " : "( ) ") + line;
                }
                else if (part.Name == "pair")
                {
                    line = ((XmlElement)part).GetAttribute("left") + " = " + ((XmlElement)part).GetAttribute("right");
                }
                if (line.Length > 0)
                {
                    text.Append(line).Append(Environment.NewLine);
                }
            }
            Text = text.ToString();
        }
    }
}
