using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Shared
{
    /// <summary>
    /// Receives the progress lines of a publishing run and lets the user cancel it.
    /// </summary>
    public interface ICompilationStatusHandler
    {
        void SendMessage(string message);
        void Reset();
        void ShowDialog(Form parent);
        Thread CompilerThread { get; set; }
        bool CanAbort { get; set; }
        void CancelCompile();
        void RestartCompile();
        void Hide();
        StringWriter getStringWriter();
        void Show();
    }
}
