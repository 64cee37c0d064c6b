using System.Windows.Forms;

namespace Shared.BaseForms
{
    /// <summary>
    /// The base of the program's windows.
    /// </summary>
    public class BaseForm : Form
    {
    }
}
