using System;
using System.Windows.Forms;

namespace QWImport
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Must run before any form is created for visual styles to apply.
            Application.EnableVisualStyles();
            // Blocks until the form closes; the process ends when it returns.
            Application.Run(new ConnectionForm());
        }
    }
}
