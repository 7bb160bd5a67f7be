/*
 * Runs the main smoothing window end to end on small dfs2 grids written to fresh temporary
 * folders. A run is started either unattended, through constructor arguments, or by setting named
 * controls and calling the form's private handlers through FormDriver. Each test writes its input
 * and starts a run, lets AnswerDialogs close the modal windows the run opens, then reads the
 * output back through DFS2_2016r to compare cells. The expected numbers are traced by hand from
 * the 3 by 2 Input grid, whose Depth rows at step 0 are 1 2 3 and 4 5 6.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static EvnoMex.Tests.FormDriver;

namespace EvnoMex.Tests
{
    public class FormTests
    {
        /// <summary>
        /// Equals the delete line of Input, so the unattended test can check that the output header
        /// keeps the input's delete value.
        /// </summary>
        const float _delete = 1e-35f;

        [Fact]
        public void UnattendedRun_CapsAtPercentilesOfTheSelection_WritesOutputAndLog_AndCloses()
        {
            string folder = NewFolder();
            string input = WriteFile(folder, "model.dfs2", Input);
            // The selection is the same grid, so its Codes item at step 0 (1 0 1 / 0 1 1) selects
            // cells (0,0), (0,2), (1,1) and (1,2).
            string selection = WriteFile(folder, "selection.dfs2", Input);

            // Two arguments make the run unattended, and the test expects the form to be disposed
            // by the time the constructor returns.
            FormSmooth_dfs2_files form = new FormSmooth_dfs2_files(new string[] { input, selection });

            Assert.True(form.IsDisposed);
            string output = Path.Combine(folder, "model_smoothed_1_capped.dfs2");
            DFS2_2016r result = new DFS2_2016r();
            result.FilePath = folder;
            result.FileName = Path.GetFileName(output);
            result.ReadHeader(true, false);
            Assert.True(result.OkHeader);
            // The order is columns, rows, time steps, dynamic items and static items, so the
            // static Base item must reach the output too.
            Assert.Equal(new[] { 3, 2, 2, 2, 1 }, new[] { result.nX, result.nY, result.nT, result.nI, result.nIs });
            Assert.Equal(_delete, result.NoDataValue);
            Assert.Equal(new[] { "Depth", "Codes" }, result.NameI);
            Assert.Equal("Grid Codes", result.QuantityI[1].ItemDescription);
            Assert.Equal("Base (Bathymetry, m)", result.ListIs[0]);
            Assert.Contains("time 2020-01-01T00:00:00 3600 2", File.ReadAllText(output));
            // Averages over the cell and its 4 neighbours, then capped at the 95th and 5th
            // percentile of the cells that the Grid Codes item selects: 2.333, 3.667, 4.25, 4.667.
            AssertMatrix(new float[,] { { 2.533333f, 2.75f, 11f / 3 }, { 10f / 3, 4.25f, 4.604167f } }, ReadMatrix(output, 0, 0));
            // The two outer cells follow by linear interpolation in the four sorted selected
            // values: rank 0.05 × 3 = 0.15 gives 2.333 + 0.15 × 1.333 = 2.533, and rank 0.95 × 3 =
            // 2.85 gives 4.25 + 0.85 × 0.417 = 4.604; the cells between these bounds keep their
            // smoothed values.
            Assert.Contains("Successful attempt to create file model_smoothed_1_capped.dfs2", File.ReadAllText(Path.Combine(folder, "model_smoothed_1_capped.log")));

            // With the input alone the run is not unattended: the window opens as without arguments.
            form = new FormSmooth_dfs2_files(new string[] { input });
            Assert.False(form.IsDisposed);
            form.Dispose();
        }

        [Fact]
        public void Window_ReadsOnlyDfs2Files_AndPreselectsTheGridCodesItem()
        {
            string folder = NewFolder();
            FormSmooth_dfs2_files form = new FormSmooth_dfs2_files(new string[0]);
            ComboBox pathIn = Get<ComboBox>(form, "comboBox_PathIn");
            Assert.Equal(Registration.GetGartenixToolboxPath(), pathIn.Text);
            Assert.Equal(Registration.GetGartenixToolboxPath(), Get<ComboBox>(form, "comboBox_PathInSel").Text);

            // The text lacks the title line that Dfs2File.Read requires first, so reading throws a
            // FormatException, and the window is expected to keep no name and to leave writing
            // off.
            Call(form, "button_FileIn_Click", WriteFile(folder, "notes.dfs2", "not a grid"));
            Assert.Equal("", Get<TextBox>(form, "textBox_NameIn").Text);
            Assert.False(Get<Button>(form, "button_Write").Enabled);

            Call(form, "button_FileIn_Click", WriteFile(folder, "model.dfs2", Input));
            Assert.Equal("model.dfs2", Get<TextBox>(form, "textBox_NameIn").Text);
            Assert.Equal(folder, pathIn.Text);
            Assert.True(Get<Button>(form, "button_Write").Enabled);

            Get<CheckBox>(form, "checkBox_CapHigher").Checked = true;
            Get<CheckBox>(form, "checkBox_InSel").Checked = true;
            // Capping within a selection needs a selection file, so writing stays off until one is
            // read.
            Assert.False(Get<Button>(form, "button_Write").Enabled);
            Call(form, "button_FileInSel_Click", WriteFile(folder, "selection.dfs2", Input));
            ComboBox items = Get<ComboBox>(form, "comboBox_ItemsInSel");
            // Items are listed as name (description, unit), and the Codes item, whose description
            // is Grid Codes, is expected to be preselected.
            Assert.Equal(new[] { "Depth (Bathymetry, m)", "Codes (Grid Codes, ())" }, items.Items.Cast<string>());
            Assert.Equal(1, items.SelectedIndex);
            Assert.True(Get<Button>(form, "button_Write").Enabled);
            form.Dispose();
        }

        [Fact]
        public void Window_SmoothsWithAverageWeightedByDistance_AndShowsTheLog()
        {
            string folder = NewFolder();
            FormSmooth_dfs2_files form = OpenWindow(folder, "model.dfs2", Input);
            // Index 1 weighs each cell by inverse distance, with the cell itself placed at the
            // central cell radius of 0.5.
            Get<ComboBox>(form, "comboBox_AvgSelect").SelectedIndex = 1;
            Get<TextBox>(form, "textBox_RadiusCenCell").Text = "0.5";

            // Call looks up the null sender as object, which is how it finds the handler; the
            // single dialog that stays open is the log.
            var dialogs = AnswerDialogs(() => Call(form, "button_Write_Click", null, EventArgs.Empty));

            Assert.StartsWith("model_smoothed_1.log", Assert.Single(dialogs));
            // The cell itself weighs 1 / 0.5 = 2, its neighbours 1: (2 * 1 + 2 + 4) / 4 = 2.
            float[,] smoothed = ReadMatrix(Path.Combine(folder, "model_smoothed_1.dfs2"), 0, 0);
            Assert.Equal(2f, smoothed[0, 0], 5);
            Assert.Equal((2 * 5 + 4 + 6 + 2) / 5f, smoothed[1, 1], 5);

            // Closing the window records the run in the toolbox folder.
            form.Show();
            form.Close();
            string usage = File.ReadAllLines(Path.Combine(Registration.GetGartenixToolboxPath(), "UsageTracking.txt")).Last();
            Assert.EndsWith("\t1", usage);
        }

        [Fact]
        public void Window_FillsOnlyTheNoDataCells()
        {
            string folder = NewFolder();
            FormSmooth_dfs2_files form = OpenWindow(folder, "model.dfs2", Input);
            // Ticking the no-data box turns the run into gap filling, with its own button text and
            // an output name ending in _filled.
            Get<CheckBox>(form, "checkBoxNoData").Checked = true;
            Assert.Equal("Fill gaps in dfs2 file", Get<Button>(form, "button_Write").Text);

            AnswerDialogs(() => Call(form, "button_Write_Click", null, EventArgs.Empty));

            // At step 1 the only delete cell is (1,0); it takes the mean of its data neighbours, 2
            // above and 4 to the right, which is 3, and every data cell keeps its value.
            AssertMatrix(new float[,] { { 2, 2, 2 }, { 3, 4, 4 } }, ReadMatrix(Path.Combine(folder, "model_filled_1.dfs2"), 0, 1));
            form.Dispose();
        }

        [Fact]
        public void Window_CapsAsValueAndAsTimesTheMedian_AndLogsTheCounts()
        {
            string folder = NewFolder();
            FormSmooth_dfs2_files form = OpenWindow(folder, "model.dfs2", Input);
            Get<CheckBox>(form, "checkBox_CapHigher").Checked = true;
            // Index 0 caps above at the typed value; index 2 caps below at the typed factor times
            // the median of the smoothed matrix, 1 × (3.333 + 3.667) / 2.
            Get<ComboBox>(form, "comboBox_CapHigher").SelectedIndex = 0;
            Get<TextBox>(form, "textBox_CapHigher").Text = "4";
            Get<CheckBox>(form, "checkBox_CapLower").Checked = true;
            Get<ComboBox>(form, "comboBox_CapLower").SelectedIndex = 2;
            Get<TextBox>(form, "textBox_CapLower").Text = "1";

            AnswerDialogs(() => Call(form, "button_Write_Click", null, EventArgs.Empty));

            // Smoothed: 2.333 2.75 3.667 / 3.333 4.25 4.667, whose median is 3.5.
            AssertMatrix(new float[,] { { 3.5f, 3.5f, 11f / 3 }, { 3.5f, 4, 4 } }, ReadMatrix(Path.Combine(folder, "model_smoothed_1_capped.dfs2"), 0, 0));
            string log = File.ReadAllText(Path.Combine(folder, "model_smoothed_1_capped.log"));
            // The values 4.25 and 4.667 exceed 4, and 2.333, 2.75 and 3.333 fall under 3.5, which
            // gives the two counts.
            Assert.Contains("Number of cells capped above specified value of 4 = 2", log);
            Assert.Contains("Number of cells capped below specified value of 3.5 = 3", log);
            form.Dispose();
        }

        [Fact]
        public void Trial_SavesOnlyTheFirst50x50Values_AndSaysSo()
        {
            string folder = NewFolder();
            // The grid is 52 columns by 51 rows of 7 with delete value -1, one cell past 50 in
            // each direction, and has no static item.
            StringBuilder text = new StringBuilder("title Large\napp Grid maker 0\ngrid 52 51 0 0 1 1\ntime 2020-01-01T00:00:00 60 1\ndelete -1\nitem Depth;Bathymetry;m\nstep 0\n");
            for (int j = 0; j < 51; j++)
                text.AppendLine(string.Join(" ", Enumerable.Repeat("7", 52)));
            FormSmooth_dfs2_files form = OpenWindow(folder, "large.dfs2", text.ToString());

            var dialogs = AnswerDialogs(() => Call(form, "button_Write_Click", null, EventArgs.Empty));

            Assert.Contains(dialogs, d => d.StartsWith("Trial version notification"));
            float[,] saved = ReadMatrix(Path.Combine(folder, "large_smoothed_1.dfs2"), 0, 0);
            // Matrices are indexed [row, column]; a constant grid smooths to itself, so the last
            // kept cell reads 7, while column 50 and row 50 hold the delete value.
            Assert.Equal(7f, saved[49, 49]);
            Assert.Equal(-1f, saved[49, 50]);
            Assert.Equal(-1f, saved[50, 0]);
            form.Dispose();
        }

        [Fact]
        public void Escape_AbortsTheRunBetweenMatrices()
        {
            string folder = NewFolder();
            FormSmooth_dfs2_files form = OpenWindow(folder, "model.dfs2", Input);
            Timer escape = new Timer();
            escape.Interval = 1;
            escape.Tick += delegate { Call(form, "FormSmooth_dfs2_files_KeyDown", form, new KeyEventArgs(Keys.Escape)); };
            escape.Start();
            // A Windows Forms timer ticks only while messages are pumped, so no Escape arrives
            // during the sleep; the sleep lets the 1 ms interval pass, so that a tick is due as
            // soon as the run lets messages through.
            System.Threading.Thread.Sleep(50);

            Call(form, "button_Write_Click", null, EventArgs.Empty);

            escape.Dispose();
            Assert.Equal("Process aborted by user...", form.Controls.OfType<StatusStrip>().Single().Items[1].Text);
            Assert.True(form.Enabled);
            form.Dispose();
        }

        [Fact]
        public void AboutMenu_ShowsTheTrial()
        {
            FormSmooth_dfs2_files form = new FormSmooth_dfs2_files(new string[0]);

            var dialogs = AnswerDialogs(() => Call(form, "licenseToolStripMenuItem_Click", null, EventArgs.Empty));

            Assert.Contains("Tool to Smooth dfs2 Files", Assert.Single(dialogs));
            Assert.Contains("Trial version", dialogs[0]);
            form.Dispose();
        }
    }
}
