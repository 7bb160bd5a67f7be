using System;
using System.Windows.Forms;

namespace EvnoMex
{
    static class Program
    {
        /// <summary>
        /// Without arguments the window opens. With an input and a selection file the form does the
        /// whole run in its constructor and closes itself, and the process ends.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FormSmooth_dfs2_files form = new FormSmooth_dfs2_files(args);
            if (!form.IsDisposed)
                Application.Run(form);
        }
    }
}
