/*
 * Builds or edits an XML document kept in one field and saved to the file named by xmlFileName.
 * CreateNewDocument or LoadDocument must run first, because every Append method creates its nodes
 * from that document. The Append methods then add child elements, CDATA text and attributes under
 * nodes the caller passes in, and SaveDocument writes the result.
 */
using System.Linq;
using System.Text;
using System.Xml;

namespace Shared
{
    #region XMLEditor
    /// <summary>
    /// XML编辑类
    /// </summary>
    public class XMLEditor
    {
        private XmlDocument document = null;

        #region 路径
        private string fileName;
        /// <summary>
        /// XML路径
        /// </summary>
        public string xmlFileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }
        #endregion

        #region AppendElement
        /// <summary>
        /// 添加节点
        /// </summary>
        public XmlNode AppendElement(ref XmlNode node, string name)
        {
            // The new element belongs to the current document, so the parent passed in must come
            // from that same document; the ref argument is never reassigned.
            XmlNode element = document.CreateNode(XmlNodeType.Element, name, "");

            node.AppendChild(element);
            return element;
        }

        /// <summary>
        /// 添加节点
        /// </summary>
        public XmlNode AppendElement(ref XmlNode node, string name, string innerText)
        {
            //元素节点
            XmlNode element = this.AppendElement(ref node, name);

            // The text goes into a CDATA section, so characters such as < and & are written
            // without escaping.
            this.AppendCDATA(ref element, innerText);

            return element;
        }
        #endregion 

        #region AppendCDATA
        /// <summary>
        /// 添加CDATA
        /// </summary>
        public void AppendCDATA(ref XmlNode node, string innerText)
        {
            XmlNode cdata = document.CreateNode(XmlNodeType.CDATA, "", "", "");

            cdata.InnerText = innerText;
            node.AppendChild(cdata);
        }
        #endregion

        #region AppendAttribute
        /// <summary>
        /// 添加属性
        /// </summary>
        public void AppendAttribute(ref XmlNode node, string name, string value)
        {
            XmlAttribute attribute = document.CreateAttribute(name);

            attribute.Value = value;
            // Appending an attribute whose name is already present replaces the old one.
            node.Attributes.Append(attribute);
        }
        #endregion

        #region CreateNewDocument
        /// <summary>
        /// Returns the new root element, named infos, typed as object; callers cast it to XmlNode
        /// before passing it to the Append methods.
        /// </summary>
        public object CreateNewDocument()
        {
            document = new XmlDocument();

            //添加XML声明
            XmlDeclaration decl = (document.CreateNode(XmlNodeType.XmlDeclaration, "", "")) as XmlDeclaration ;
            // Saving to a file writes with the encoding named in this declaration.
            decl.Encoding = "UTF-8";

            document.AppendChild(decl);

            //建立根节点
            XmlNode nodeRoot = document.CreateElement("", "infos", "");
            document.AppendChild(nodeRoot);

            return nodeRoot;
        }
        #endregion 

        #region LoadDocument
        /// <summary>
        /// 加载
        /// </summary>
        public void LoadDocument()
        {
            document = new XmlDocument();
            // xmlFileName must be set before this call, and loading discards any document built
            // earlier.
            document.Load(this.xmlFileName);
        }
        #endregion

        #region SaveDocument
        /// <summary>
        /// 保存
        /// </summary>
        public void SaveDocument()
        {
            document.Save(this.xmlFileName);
        }
        #endregion

    }
    #endregion
}
