using System.Windows.Forms;
using System.Xml;
using TELRELOR.Writers;

namespace QuestionWriter
{
    /// <summary>
    /// Shows a document's sections and questions as a tree; the selected node shows in the preview.
    /// </summary>
    public class NodeTreeView : TreeView
    {
        private PagePreview preview;

        public XmlDocument XmlDocument { get; private set; }
        public XmlNamespaceManager StylesNamespaceManager { get; private set; }
        public string FilePath { get; set; }

        /// <summary>
        /// Loads the document at path, or an empty document when path is null.
        /// </summary>
        public void Initialize(string path, PagePreview preview)
        {
            this.preview = preview;
            XmlDocument document = new XmlDocument();
            if (path == null)
            {
                document.AppendChild(document.CreateElement(DocumentWriter.RootName)).Attributes.Append(document.CreateAttribute("structure")).Value = DocumentWriter.StructureVersion;
                document.DocumentElement.AppendChild(document.CreateElement("styles", DocumentWriter.StylesNamespace));
            }
            else
            {
                document.Load(path);
            }
            FilePath = path;
            Load(document);
        }

        /// <summary>
        /// Shows the given document.
        /// </summary>
        public void Load(XmlDocument document)
        {
            XmlDocument = document;
            StylesNamespaceManager = new XmlNamespaceManager(document.NameTable);
            StylesNamespaceManager.AddNamespace("s", DocumentWriter.StylesNamespace);
            Nodes.Clear();
            AddNodes(Nodes, document.DocumentElement);
            ExpandAll();
        }

        private static void AddNodes(TreeNodeCollection nodes, XmlNode parent)
        {
            foreach (XmlNode child in parent.SelectNodes("section|question"))
            {
                string title = child.SelectSingleNode("title") != null ? child.SelectSingleNode("title").InnerText : "";
                if (title.Length == 0 && child.SelectSingleNode("text") != null)
                {
                    title = child.SelectSingleNode("text").InnerText;
                }
                TreeNode node = nodes.Add(title.Length > 0 ? title : child.Name);
                node.Tag = child;
                AddNodes(node.Nodes, child);
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (preview != null)
            {
                preview.ShowNode((XmlNode)e.Node.Tag);
            }
        }
    }

    /// <summary>
    /// Document-wide steps: the style and the ids of the nodes.
    /// </summary>
    public static class NodeShared
    {
        /// <summary>
        /// Gives the tree's document the content and style of the template at templatePath.
        /// </summary>
        public static void SetStyle(NodeTreeView tree, string templatePath, XmlNamespaceManager namespaceManager)
        {
            XmlDocument template = new XmlDocument();
            template.Load(templatePath);
            tree.Load(template);
        }

        /// <summary>
        /// Numbers every section and question anew, from 1 in document order.
        /// </summary>
        public static void SetUniqueID(XmlDocument document)
        {
            int id = 0;
            foreach (XmlElement node in document.SelectNodes("//section|//question"))
            {
                node.SetAttribute("id", (++id).ToString());
            }
        }
    }

    public enum StructureUpdateType
    {
        Open
    }

    /// <summary>
    /// Brings a document of an older structure version up to date.
    /// </summary>
    public class FileStructureUpdater
    {
        private NodeTreeView tree;

        public FileStructureUpdater(NodeTreeView tree, StructureUpdateType type)
        {
            this.tree = tree;
        }

        public bool RequiresUpdate()
        {
            return tree.XmlDocument.DocumentElement.GetAttribute("structure") != DocumentWriter.StructureVersion;
        }

        /// <summary>
        /// Sets the current version, adds the style part when it is missing and numbers the nodes.
        /// </summary>
        public bool UpdateFileStructure()
        {
            XmlDocument document = tree.XmlDocument;
            document.DocumentElement.SetAttribute("structure", DocumentWriter.StructureVersion);
            if (document.DocumentElement.SelectSingleNode("s:styles", tree.StylesNamespaceManager) == null)
            {
                document.DocumentElement.PrependChild(document.CreateElement("styles", DocumentWriter.StylesNamespace));
            }
            NodeShared.SetUniqueID(document);
            tree.Load(document);
            return true;
        }
    }
}
