using System.Windows.Forms;

namespace Shared.Controls
{
    /// <summary>
    /// The panel listing the open documents.
    /// </summary>
    public class CurrentDocuments : UserControl
    {
    }

    public class AdToolBar : ToolBar
    {
    }

    public class AdMainMenu : MainMenu
    {
    }
}
