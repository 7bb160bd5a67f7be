using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Forms are driven from one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvnoMex.Tests
{
    /// <summary>
    /// Drives the main form as the program joins it: controls found by name, the form's own
    /// handlers called, and the dialogs it opens answered.
    /// </summary>
    static class FormDriver
    {
        // A 3 x 2 grid with two dynamic items over two time steps and one static item.
        public const string Input = @"title Example
app Grid maker 0
grid 3 2 0 0 100 100
time 2020-01-01T00:00:00 3600 2
delete 1E-35
item Depth;Bathymetry;m
item Codes;Grid Codes;()
static Base;Bathymetry;m
5 5 5
5 5 5
step 0
1 2 3
4 5 6
1 0 1
0 1 1
step 1
2 2 2
1E-35 4 4
1 1 1
1 1 0
";

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Smooth_dfs2_files.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string WriteFile(string folder, string fileName, string text)
        {
            string filePath = Path.Combine(folder, fileName);
            File.WriteAllText(filePath, text);
            return filePath;
        }

        /// <summary>
        /// The window, started without arguments, with fileName read from folder.
        /// </summary>
        public static FormSmooth_dfs2_files OpenWindow(string folder, string fileName, string text)
        {
            FormSmooth_dfs2_files form = new FormSmooth_dfs2_files(new string[0]);
            Call(form, "button_FileIn_Click", WriteFile(folder, fileName, text));
            return form;
        }

        public static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Call(Form form, string handler, params object[] args)
        {
            Type[] types = args.Select(a => (a == null) ? typeof(object) : a.GetType()).ToArray();
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, types, null).Invoke(form, args);
        }

        /// <summary>
        /// Runs action and closes every modal form that it opens; returns their captions, each
        /// followed by the texts of its controls.
        /// </summary>
        public static List<string> AnswerDialogs(Action action)
        {
            List<string> dialogs = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 20;
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    dialogs.Add(dialog.Text + ": " + string.Join(" | ", dialog.Controls.Cast<Control>().Select(c => c.Text)));
                    dialog.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return dialogs;
        }

        /// <summary>
        /// Matrix kI at time step kT of a dfs2 file, read as the program reads it.
        /// </summary>
        public static float[,] ReadMatrix(string filePath, int kI, int kT)
        {
            DFS2_2016r dfs2File = new DFS2_2016r();
            dfs2File.FilePath = Path.GetDirectoryName(filePath);
            dfs2File.FileName = Path.GetFileName(filePath);
            dfs2File.ReadHeader(false, false);
            dfs2File.kI = kI;
            dfs2File.kT = kT;
            dfs2File.ReadMatrix();
            dfs2File.Close();
            return dfs2File.Values;
        }

        public static void AssertMatrix(float[,] expected, float[,] actual)
        {
            Assert.Equal(expected.GetLength(0), actual.GetLength(0));
            Assert.Equal(expected.GetLength(1), actual.GetLength(1));
            for (int j = 0; j < expected.GetLength(0); j++)
                for (int i = 0; i < expected.GetLength(1); i++)
                    Assert.True(Math.Abs(expected[j, i] - actual[j, i]) < 1e-5, "[" + j + "," + i + "] expected " + expected[j, i] + ", found " + actual[j, i]);
        }
    }
}
