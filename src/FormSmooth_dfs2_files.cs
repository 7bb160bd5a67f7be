/*
 * Reads a dfs2 grid file and writes a new dfs2 file in which every static item and every dynamic
 * item at every time step has been smoothed by averaging cells within a search radius. In No Data
 * mode, only cells with No Data values are modified. The user picks the input file either through
 * a dialog or from the command line. An optional second dfs2 file supplies a boolean selection,
 * taken from one of its items, which restricts the cells used for the percentile and median caps.
 * button_Write_Click checks the options, writes a log, and runs each matrix through the same
 * steps: read, Math2D.Smoothing, optional caps from Math2D.Capping, then WriteMatrix. The three
 * DFS2_2016r objects are shared by all handlers. _okChanging suppresses the path-combo handlers
 * during updates made by the code itself, and _okEscPressed is polled between matrices so the user
 * can abort.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EvnoMex
{
    public partial class FormSmooth_dfs2_files : Form
    {
        /// <summary>
        /// Input grid. Its OkHeader, together with the selection file's OkHeader, decides whether
        /// the write button is enabled.
        /// </summary>
        DFS2_2016r _dfs2FileIn;
        /// <summary>
        /// Selection grid. It is only read when checkBox_InSel is ticked, and it must have the same
        /// nX and nY as the input.
        /// </summary>
        DFS2_2016r _dfs2FileInSel;
        /// <summary>
        /// Output grid. Each successful header read of the input replaces it with a clone of the
        /// input, so it starts with the input's grid, items and directory before the output file
        /// name is set.
        /// </summary>
        DFS2_2016r _dfs2FileOut;
        /// <summary>
        /// Shared list of directories used by both path combo boxes. updatePathList adds a path,
        /// and GetIndex maps a path back to its position in the list.
        /// </summary>
        FilePathList _pathList;
        /// <summary>
        /// While true, the path combo SelectedIndexChanged handlers do nothing. It is raised around
        /// every change the code makes itself, so that refilling a combo does not reopen the file
        /// dialog.
        /// </summary>
        bool _okChanging;

        /// <summary>
        /// FilePath slots: [0] is the executable's directory, [1] the last input directory, [2] the
        /// last selection directory and [3] the toolbox path used as the fallback dialog directory.
        /// </summary>
        Registration _currentRegistration;
        UsageTracking _UT;
        Log _logfile;

        /// <summary>
        /// Grid size limit passed to WriteMatrix when full functionality is off. The same number
        /// appears in the trial notice after writing.
        /// </summary>
        const int _nMaxFree = 50;

        /// <summary>
        /// True when the form was started with at least two command-line arguments. In that case
        /// the log is closed with false after the run.
        /// </summary>
        bool _quietMode;
        /// <summary>
        /// Set by the Escape key handler and reset at the start of each write. abortOnEscape reads
        /// it before every matrix.
        /// </summary>
        bool _okEscPressed;

        /// <summary>
        /// Runs once, before the first form is built. It only warns when the version number
        /// reported by DHI_Version is below 2019, and it lets construction continue either way.
        /// </summary>
        static FormSmooth_dfs2_files()
        {
            DHI_Version _mikeVersion = new DHI_Version();
            int nMike = _mikeVersion.getVersionNumber();
            if (nMike < 2019)
            {
                MessageBox.Show(_mikeVersion.getInstallError(17));
            }
        }

        /// <summary>
        /// With command-line arguments the form runs unattended: args[0] is the input file and
        /// args[1] the selection file. Both caps and the selection are switched on, the write runs,
        /// and the form closes. With fewer than two arguments the window opens as without any.
        /// </summary>
        public FormSmooth_dfs2_files(string[] args)
        {
            // The guard stays raised from here until all defaults are set. Without it, setting
            // SelectedIndex on the path and option combos would fire handlers that open file
            // dialogs during startup.
            InitializeComponent();

            ActiveControl = button_FileIn;
            button_Write.Enabled = false;

            _dfs2FileIn = new DFS2_2016r();
            _dfs2FileInSel = new DFS2_2016r();
            _dfs2FileOut = new DFS2_2016r();

            _okChanging = true;

            _currentRegistration = new Registration("Smooth_dfs2_files");
            // Slots 1 and 2 start as null and are filled by the string overloads of the file-click
            // handlers when a file is read.
            _currentRegistration.FilePath = new string[4] { Path.GetDirectoryName(Application.ExecutablePath), null, null, Registration.GetGartenixToolboxPath() };
            _UT = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[3]);

            _currentRegistration.VerifyCodeInFile();

            _logfile = new Log();

            _pathList = new FilePathList();
            // With op -1 and both name boxes still empty, both path combos select the toolbox path
            // itself.
            updateComboBox_Path(_currentRegistration.FilePath[3], -1);

            comboBox_AvgSelect.SelectedIndex = 0;
            comboBox_CapHigher.SelectedIndex = 1;
            comboBox_CapLower.SelectedIndex = 1;
            // Setting SelectedIndex does not raise CheckedChanged, so the handlers are called
            // directly. This matches the enabled state of the cap text boxes and combos to the
            // unchecked boxes and disables the selection check box.
            checkBox_CapHigher_CheckedChanged(null, null);
            checkBox_CapLower_CheckedChanged(null, null);

            _okChanging = false;
            _okEscPressed = false;
            // Quiet mode assigns the flag and tests it in one step. The caps are switched on
            // before the selection box, so check_InSel has enabled it, and both cap combos are
            // already on percentile from above. The caps then use the default text values 95 and 5
            // as percentiles.
            if (_quietMode = (args.Length > 1))
            {
                button_FileIn_Click(args[0]);
                checkBox_CapHigher.Checked = true;
                checkBox_CapLower.Checked = true;
                checkBox_InSel.Checked = true;
                button_FileInSel_Click(args[1]);
                button_Write_Click(null, null);
                // Closing here runs FormSmooth_dfs2_files_FormClosing, which closes the files and
                // records usage once the unattended write has finished.
                Close();
            }
        }

        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The registration is verified again before the About dialog shows it, so the dialog
            // reflects its current state.
            _currentRegistration.VerifyCodeInFile();
            FormAbout formAbout = new FormAbout(_currentRegistration, "Tool to Smooth dfs2 Files");
            formAbout.ShowDialog();
        }

        /// <summary>
        /// Refreshes both path combos from the shared list after filePath has been added. op 0
        /// means the input file just changed, so the input combo jumps to filePath while the
        /// selection combo keeps its own selection. op 1 is the reverse. Any other op keeps both
        /// selections, except that a combo whose name box is empty always moves to filePath. For
        /// example, after reading a new input in another folder, the input combo shows that folder
        /// and the selection combo stays where it was.
        /// </summary>
        private void updateComboBox_Path(string filePath, int op)
        {
            string[] list = _pathList.updatePathList(filePath);
            if (list.Length > 0)
            {
                string s;
                if (op == 0 || textBox_NameIn.Text.Length == 0)
                {
                    s = filePath;
                }
                else
                {
                    // Reads the currently selected path before Items.Clear, which would otherwise
                    // lose it. An empty string is used when nothing is selected.
                    s = (comboBox_PathIn.SelectedIndex == -1) ? "" : comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
                }
                comboBox_PathIn.Items.Clear();
                comboBox_PathIn.Items.AddRange(list);
                // The drop-down is only widened when the list reports a positive width, so the
                // combo's default width is kept otherwise.
                if (_pathList.maxWidth > 0)
                    comboBox_PathIn.DropDownWidth = _pathList.maxWidth;
                comboBox_PathIn.SelectedIndex = _pathList.GetIndex(s);

                if (op == 1 || textBox_NameInSel.Text.Length == 0)
                {
                    s = filePath;
                }
                else
                {
                    s = (comboBox_PathInSel.SelectedIndex == -1) ? "" : comboBox_PathInSel.Items[comboBox_PathInSel.SelectedIndex].ToString();
                }
                comboBox_PathInSel.Items.Clear();
                comboBox_PathInSel.Items.AddRange(list);
                if (_pathList.maxWidth > 0)
                    comboBox_PathInSel.DropDownWidth = _pathList.maxWidth;
                comboBox_PathInSel.SelectedIndex = _pathList.GetIndex(s);
            }
            else
            {
                comboBox_PathIn.Items.Clear();
                comboBox_PathInSel.Items.Clear();
            }
        }

        /// <summary>
        /// Dialog entry point for the input file. The dialog starts in the selected path if there
        /// is one, otherwise in the toolbox path, and the current name is prefilled so the user can
        /// reopen the same file.
        /// </summary>
        private void button_FileIn_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            if (comboBox_PathIn.SelectedIndex >= 0 && comboBox_PathIn.Items.Count > 0)
            {
                openFileDialog_FileIn.InitialDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[3] != null)
            {
                openFileDialog_FileIn.InitialDirectory = _currentRegistration.FilePath[3];
            }
            openFileDialog_FileIn.FileName = (textBox_NameIn.Text.Length > 0) ? textBox_NameIn.Text : "*.dfs2";

            toolStripStatusLabel1.Text = "Opening dfs2 file ...";
            openFileDialog_FileIn.DefaultExt = ".dfs2";
            // Any result other than Cancel hands the chosen full path to the string overload,
            // which does the actual reading.
            if (openFileDialog_FileIn.ShowDialog() != DialogResult.Cancel)
            {
                button_FileIn_Click(openFileDialog_FileIn.FileName);
            }
            else
            {
                _logfile.WriteLine("Canceled. Input dfs2 file not read.");
                // On cancel, the previous input counts as still loaded only when its stored name
                // and directory match the name box and the selected path, compared
                // case-insensitively. This covers the path combo clearing the name before opening
                // the dialog: the OkHeader then becomes false and the write button turns off.
                _dfs2FileIn.OkHeader = (_dfs2FileIn.FileName != null && _dfs2FileIn.FileName.Equals(textBox_NameIn.Text, StringComparison.OrdinalIgnoreCase)
                                    && _dfs2FileIn.FilePath != null && _dfs2FileIn.FilePath.Equals(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase));
                if (!_dfs2FileIn.OkHeader)
                    toolStripStatusLabel1.Text = "Input dfs2 file not read.";
                else
                    toolStripStatusLabel1.Text = "";
            }
            // Called in both cases so that the write button state follows the new OkHeader.
            checkBox_InSel_CheckedChanged(null, null);
            _okChanging = false;
        }
        /// <summary>
        /// Reads the header of the named file. This overload is also used for the first
        /// command-line argument. On success the output object becomes a clone of the input. On a
        /// failed header read, the name is cleared so that the cancel check elsewhere cannot
        /// mistake the file for a loaded one.
        /// </summary>
        private void button_FileIn_Click(string filename)
        {
            _okChanging = true;
            if (File.Exists(filename))
            {
                textBox_NameIn.Text = Path.GetFileName(filename);
                _dfs2FileIn.FileName = textBox_NameIn.Text;
                _dfs2FileIn.FilePath = Path.GetDirectoryName(filename);
                // Remembers the directory in registration slot 1.
                _currentRegistration.FilePath[1] = _dfs2FileIn.FilePath;

                _dfs2FileIn.ReadHeader(true, false);
                if (_dfs2FileIn.OkHeader)
                {
                    _dfs2FileOut = _dfs2FileIn.Clone();
                }
                else
                {
                    textBox_NameIn.Text = "";
                    _dfs2FileIn.FileName = textBox_NameIn.Text;
                }
                // op 0 moves only the input path combo to this file's directory.
                updateComboBox_Path(_dfs2FileIn.FilePath, 0);
            }
            else 
            {
                _logfile.WriteLine("Canceled. Input dfs2 file not read.");
                _dfs2FileIn.OkHeader = (_dfs2FileIn.FileName != null && _dfs2FileIn.FileName.Equals(textBox_NameIn.Text, StringComparison.OrdinalIgnoreCase)
                                    && _dfs2FileIn.FilePath != null && _dfs2FileIn.FilePath.Equals(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase));
            }
            checkBox_InSel_CheckedChanged(null, null);
            _okChanging = false;
        }

        /// <summary>
        /// Same flow as the input dialog, but for the selection file. It shares
        /// openFileDialog_FileIn with the input and uses the selection path combo and slot 2.
        /// </summary>
        private void button_FileInSel_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            if (comboBox_PathInSel.SelectedIndex >= 0 && comboBox_PathInSel.Items.Count > 0)
            {
                openFileDialog_FileIn.InitialDirectory = comboBox_PathInSel.Items[comboBox_PathInSel.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[3] != null)
            {
                openFileDialog_FileIn.InitialDirectory = _currentRegistration.FilePath[3];
            }
            openFileDialog_FileIn.FileName = (textBox_NameInSel.Text.Length > 0) ? textBox_NameInSel.Text : "*.dfs2";

            toolStripStatusLabel1.Text = "Opening dfs2 file with selection ...";
            openFileDialog_FileIn.DefaultExt = ".dfs2";
            if (openFileDialog_FileIn.ShowDialog() != DialogResult.Cancel)
            {
                button_FileInSel_Click(openFileDialog_FileIn.FileName);
            }
            else
            {
                _logfile.WriteLine("Canceled. Input dfs2 file with selection not read.");
                _dfs2FileInSel.OkHeader = (_dfs2FileInSel.FileName != null && _dfs2FileInSel.FileName.Equals(textBox_NameInSel.Text, StringComparison.OrdinalIgnoreCase)
                                    && _dfs2FileInSel.FilePath != null && _dfs2FileInSel.FilePath.Equals(comboBox_PathInSel.Items[comboBox_PathInSel.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase));
                if (!_dfs2FileInSel.OkHeader)
                    toolStripStatusLabel1.Text = "Input dfs2 file with selection not read.";
                else
                    toolStripStatusLabel1.Text = "";
            }
            checkBox_InSel_CheckedChanged(null, null);
            _okChanging = false;
        }
        /// <summary>
        /// Reads the selection file's header and fills the item combo. The drop-down height is
        /// limited to the item count when the count is below 10. With several items, every item is
        /// scored against the pattern "Grid Codes" with no unit and integer data, and the first
        /// item with the highest score is preselected. For example, scores 0, 3, 3 select index 1,
        /// and all-zero scores leave index 0.
        /// </summary>
        private void button_FileInSel_Click(string filename)
        {
            _okChanging = true;
            if (File.Exists(filename))
            {
                textBox_NameInSel.Text = Path.GetFileName(filename);
                _dfs2FileInSel.FileName = textBox_NameInSel.Text;
                _dfs2FileInSel.FilePath = Path.GetDirectoryName(filename);
                _currentRegistration.FilePath[2] = _dfs2FileInSel.FilePath;

                _dfs2FileInSel.ReadHeader(true, false);
                if (_dfs2FileInSel.OkHeader)
                {
                    comboBox_ItemsInSel.Items.Clear();
                    comboBox_ItemsInSel.MaxDropDownItems = 10;
                    if (_dfs2FileInSel.nI < 10)
                        comboBox_ItemsInSel.MaxDropDownItems = _dfs2FileInSel.nI;
                    int k = 0;
                    // A single-item file skips scoring and simply lists item 0.
                    if (_dfs2FileInSel.nI > 1)
                    {
                        string unitAbbrev = "";
                        string itemDescr = "Grid Codes";
                        string dataValueType = "Integer";
                        int sco = 0;
                        for (int i = 0; i < _dfs2FileInSel.nI; i++)
                        {
                            comboBox_ItemsInSel.Items.Add(_dfs2FileInSel.ListI[i]);
                            int s = EUM_2012r.ScoreItems(_dfs2FileInSel.NameI[i], _dfs2FileInSel.QuantityI[i].ItemDescription, _dfs2FileInSel.QuantityI[i].UnitAbbreviation,
                                                unitAbbrev, itemDescr, dataValueType);
                            if (s > sco)
                            {
                                sco = s;
                                k = i;
                            }
                        }
                    }
                    else
                        comboBox_ItemsInSel.Items.Add(_dfs2FileInSel.ListI[0]);
                    comboBox_ItemsInSel.SelectedIndex = k;
                }
                else
                {
                    textBox_NameInSel.Text = "";
                    _dfs2FileInSel.FileName = textBox_NameInSel.Text;
                }
                // op 1 moves only the selection path combo to this file's directory.
                updateComboBox_Path(_dfs2FileInSel.FilePath, 1);
            }
            else
            {
                _logfile.WriteLine("Canceled. Input dfs2 file with selection not read.");
                _dfs2FileInSel.OkHeader = (_dfs2FileInSel.FileName != null && _dfs2FileInSel.FileName.Equals(textBox_NameInSel.Text, StringComparison.OrdinalIgnoreCase)
                                    && _dfs2FileInSel.FilePath != null && _dfs2FileInSel.FilePath.Equals(comboBox_PathInSel.Items[comboBox_PathInSel.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase));
            }
            checkBox_InSel_CheckedChanged(null, null);
            _okChanging = false;
        }

        /// <summary>
        /// Performs the whole write. It validates and clamps every option, writing each clamped
        /// value back to its text box, loads the selection mask if one is used, and builds the
        /// output name. It then opens the log and processes all static items followed by every time
        /// step's dynamic items. Any invalid entry stops the method before the form is disabled or
        /// any file is opened.
        /// </summary>
        private void button_Write_Click(object sender, EventArgs e)
        {
            _okEscPressed = false;

            float searchRadius;
            if (Math0D.TryParse(textBox_Radius.Text, 0f, out searchRadius))
            {
                // The radius limit is one less than the larger grid dimension. For example, with
                // nX 100 and nY 80 the limit is 99, so an entry of 150 becomes 99 and an entry of
                // -2 becomes 0.
                int nMaxRows = (_dfs2FileIn.nY > _dfs2FileIn.nX) ? _dfs2FileIn.nY - 1 : _dfs2FileIn.nX - 1;
                if (searchRadius < 0)
                    searchRadius = 0;
                else if (searchRadius > nMaxRows)
                    searchRadius = nMaxRows;
                // The clamped value is written back, so the log and the output file name show the
                // radius actually used.
                textBox_Radius.Text = searchRadius.ToString();
            }
            else
            {
                MessageBox.Show("Please enter a valid search radius.", "Invalid input notification"
                    , MessageBoxButtons.OK, MessageBoxIcon.Stop);
                toolStripStatusLabel1.Text = "Operation aborted.";
                return;
            }

            float centralCellRadius;
            if (Math0D.TryParse(textBox_RadiusCenCell.Text, 0f, out centralCellRadius))
            {
                // Clamped to the range 0.01 to 1. For example, 0 becomes 0.01 and 3 becomes 1. The
                // text box is updated because the smoothing calls below parse this text again
                // rather than using centralCellRadius.
                if (centralCellRadius > 1)
                    centralCellRadius = 1;
                else if (centralCellRadius < 0.01)
                    centralCellRadius = 0.01f;
                textBox_RadiusCenCell.Text = centralCellRadius.ToString();
            }
            else
            {
                MessageBox.Show("Please enter a valid radius for central cell.", "Invalid input notification"
                    , MessageBoxButtons.OK, MessageBoxIcon.Stop);
                toolStripStatusLabel1.Text = "Operation aborted.";
                return;
            }

            // These defaults stand for a side that is not capped: the extreme float bounds,
            // percentiles 0 and 100, and multipliers 0 and 1e30. Only the variable matching each
            // chosen mode is overwritten below.
            float capValueLower = float.MinValue;
            float capValueHigher = float.MaxValue;
            float capPercentileLower = 0;
            float capPercentileHigher = 100;
            float capMultiplierLower = 0;
            float capMultiplierHigher = 1e30f;
            float capValue;
            if (checkBox_CapHigher.Checked)
            {
                if (Math0D.TryParse(textBox_CapHigher.Text, 0f, out capValue))
                {
                    // Mode 0 takes the number as a fixed cap. Mode 1 clamps it to a percentile
                    // between 0 and 100. Mode 2 treats it as a non-negative multiplier of the
                    // median. For example, -5 in mode 2 becomes 0.
                    if (comboBox_CapHigher.SelectedIndex == 0)
                    {
                        capValueHigher = capValue;
                    }
                    else if (comboBox_CapHigher.SelectedIndex == 1)
                    {
                        if (capValue < 0)
                            capValue = 0;
                        else if (capValue > 100)
                            capValue = 100;
                        capPercentileHigher = capValue;
                    }
                    else
                    {
                        if (capValue < 0)
                            capValue = 0;
                        capMultiplierHigher = capValue;
                    }
                    textBox_CapHigher.Text = capValue.ToString();
                }
                else
                {
                    MessageBox.Show("Please enter a valid cap value on the higher end.", "Invalid input notification"
                        , MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    toolStripStatusLabel1.Text = "Operation aborted.";
                    return;
                }
            }

            if (checkBox_CapLower.Checked)
            {
                if (Math0D.TryParse(textBox_CapLower.Text, 0f, out capValue))
                {
                    if (comboBox_CapLower.SelectedIndex == 0)
                    {
                        capValueLower = capValue;
                    }
                    else if (comboBox_CapLower.SelectedIndex == 1)
                    {
                        if (capValue < 0)
                            capValue = 0;
                        else if (capValue > 100)
                            capValue = 100;
                        capPercentileLower = capValue;
                    }
                    else
                    {
                        if (capValue < 0)
                            capValue = 0;
                        capMultiplierLower = capValue;
                    }
                    textBox_CapLower.Text = capValue.ToString();
                }
                else
                {
                    MessageBox.Show("Please enter a valid cap value on the lower end.", "Invalid input notification"
                        , MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    toolStripStatusLabel1.Text = "Operation aborted.";
                    return;
                }
            }

            // A 1x1 placeholder when no selection is used. The unselected GetPercentile overload
            // ignores it, but GetStats still receives it.
            bool[,] selection = new bool[1, 1];
            if (checkBox_InSel.Checked)
            {
                // The selection must match the input cell by cell, so only the grid dimensions are
                // compared. Item counts and time steps may differ.
                bool okSameGrid = (_dfs2FileIn.nX == _dfs2FileInSel.nX && _dfs2FileIn.nY == _dfs2FileInSel.nY);
                if (!okSameGrid)
                {
                    MessageBox.Show("Please enter a valid selection grid with the same number of rows and columns." + Environment.NewLine
                    + "(nX,nY) = (" + _dfs2FileIn.nX + "," + _dfs2FileIn.nY + ") != (" + _dfs2FileInSel.nX + "," + _dfs2FileInSel.nY + ")"
                    , "Invalid input notification", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    toolStripStatusLabel1.Text = "Operation aborted.";
                    return;
                }
                // Reopens the selection file, reads the chosen item's matrix and turns it into the
                // boolean mask, then closes the file before the main loop starts.
                _dfs2FileInSel.ReadHeader(false, false);
                _dfs2FileInSel.kI = comboBox_ItemsInSel.SelectedIndex;
                _dfs2FileInSel.ReadMatrix();
                selection = _dfs2FileInSel.GetSelection();
                _dfs2FileInSel.Close();
            }

            // Example names for the input depth.dfs2 with radius 2: depth_filled_2.dfs2 in No Data
            // mode, and depth_smoothed_2_capped.dfs2 when either cap is on. The radius text is the
            // clamped value written back above.
            if (checkBoxNoData.Checked)
            {
                _dfs2FileOut.FileName = Path.GetFileNameWithoutExtension(_dfs2FileIn.FileName) + "_filled_" + textBox_Radius.Text;
            }
            else
            {
                _dfs2FileOut.FileName = Path.GetFileNameWithoutExtension(_dfs2FileIn.FileName) + "_smoothed_" + textBox_Radius.Text;
                if (checkBox_CapHigher.Checked || checkBox_CapLower.Checked)
                    _dfs2FileOut.FileName += "_capped";
            }
            _dfs2FileOut.FileName += Path.GetExtension(_dfs2FileIn.FileName);

            // The form stays disabled for the whole run and is re-enabled at the end or by
            // abortOnEscape.
            Enabled = false;

            toolStripStatusLabel1.Text = "Creating smoothed file ...";
            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Maximum = 100;
            // Lets the status text and the reset progress bar repaint before the long loop blocks
            // the UI thread.
            Application.DoEvents();

            // The log is opened in the output object's directory, which came from the clone of the
            // input. It records the input, every option as shown on screen, and the selection file
            // and item when a selection is used.
            _logfile.Open(_dfs2FileOut.FilePath, _dfs2FileOut.FileName, "Log file created by Smooth_dfs2_files.exe");
            _logfile.WriteLine(groupBox_In.Text + ":");
            _logfile.WriteLine(label_NameIn.Text + " " + textBox_NameIn.Text);
            _logfile.WriteLine(label_PathIn.Text + " " + _dfs2FileIn.FilePath);
            _logfile.WriteLine(groupBox_Options.Text);
            _logfile.WriteLine(label_Radius.Text + " " + textBox_Radius.Text);
            _logfile.WriteLine(label_AvgSelect.Text +  " " + comboBox_AvgSelect.Items[comboBox_AvgSelect.SelectedIndex].ToString());
            if (comboBox_AvgSelect.SelectedIndex > 0)
                _logfile.WriteLine(label_RadiusCenCell.Text + " " + textBox_RadiusCenCell.Text);
            if (checkBoxNoData.Checked)
                _logfile.WriteLine(checkBoxNoData.Text);
            if (checkBox_CapHigher.Checked)
                _logfile.WriteLine(checkBox_CapHigher.Text + " " + textBox_CapHigher.Text + " "
                    + comboBox_CapHigher.Items[comboBox_CapHigher.SelectedIndex].ToString());
            if (checkBox_CapLower.Checked)
                _logfile.WriteLine(checkBox_CapLower.Text + " " + textBox_CapLower.Text + " "
                    + comboBox_CapLower.Items[comboBox_CapLower.SelectedIndex].ToString());
            if (checkBox_InSel.Checked)
            {
                _logfile.WriteLine(checkBox_InSel.Text);
                _logfile.WriteLine(groupBox_InSel.Text + ":");
                _logfile.WriteLine(label_NameInSel.Text + " " + textBox_NameInSel.Text);
                _logfile.WriteLine(label_PathInSel.Text + " " + _dfs2FileInSel.FilePath);
                _logfile.WriteLine(label_ItemsInSel.Text + " " + comboBox_ItemsInSel.Items[comboBox_ItemsInSel.SelectedIndex].ToString());
            }

            _dfs2FileIn.ReadHeader(false, false);                                       // Close file later
            _currentRegistration.VerifyCodeInFile();

            // Counters filled by reference from Smoothing and Capping. They are shared by every
            // matrix, so each log line reports the values from the most recent call.
            int nCapped = 0, nValues = 0;
            float nMean = 0;
            // Everything down to the end of this block runs only when the empty output file is
            // created. Both files stay open through all loops and are closed together afterwards.
            if (_dfs2FileOut.CreateEmptyFile("Output from smoothing " + _dfs2FileIn.FileName, "Smooth dfs2 files", 0, false, false))   // Close file later
            {
                _dfs2FileOut.OkValues = true;

                // Write static items
                int k = 0;
                // Total number of matrices, used for the progress bar. For example, 2 dynamic
                // items over 5 time steps plus 1 static item give n = 11, so after the first
                // matrix the bar shows 100/11 = 9.
                int n = _dfs2FileIn.nI * _dfs2FileIn.nT + _dfs2FileIn.nIs;
                // Static items follow the dynamic ones in the item index space, so static item i
                // is read as kI = nI + i.
                for (int i = 0; i < _dfs2FileIn.nIs; i++)
                {
                    // Escape is checked before each matrix. An abort returns at once, after
                    // abortOnEscape has closed the files and re-enabled the form.
                    if (abortOnEscape())
                        return;
                    _logfile.WriteLine(" Static Item " + (i + 1) + " : " + _dfs2FileIn.ListIs[i] + " ...");
                    _dfs2FileIn.kI = _dfs2FileIn.nI + i;
                    _dfs2FileIn.ReadMatrix();
                    _dfs2FileOut.kI = _dfs2FileIn.kI;
                    // The output values come from the input matrix, the grid size and No Data
                    // value, the radius, the No Data mode flag and the averaging type index (0
                    // unweighted, 1 weighted as 1/r, 2 weighted as 1/r²), together with the
                    // clamped central-cell radius parsed back from its text box.
                    _dfs2FileOut.Values = Math2D.Smoothing(_dfs2FileIn.Values, _dfs2FileIn.nY, _dfs2FileIn.nX, _dfs2FileIn.NoDataValue, searchRadius, checkBoxNoData.Checked,
                        comboBox_AvgSelect.SelectedIndex, float.Parse(textBox_RadiusCenCell.Text), ref nValues, ref nMean);
                    _logfile.WriteLine("  Number of cells in the search radius: maximum= " + nValues + (checkBoxNoData.Checked ? "" : ", mean= " + nMean));

                    // Capping is skipped in No Data mode. checkBoxNoData_CheckedChanged also
                    // unticks both cap boxes in that mode.
                    if (!checkBoxNoData.Checked)
                    {
                        if (checkBox_CapHigher.Checked || checkBox_CapLower.Checked)
                        {
                            // Statistics are taken from the smoothed values, not the input, and
                            // are passed the selection mask. They are only logged.
                            float[] stats = Math2D.GetStats(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, selection);
                            _logfile.WriteLine("  Min= " + stats[0] + ", Max= " + stats[1] + ", Mean= " + stats[2] + ", Std= " + stats[3] + ", Median= " + stats[4]);

                            if (checkBox_CapHigher.Checked)
                            {
                                // The cap limits are recomputed for every matrix from its own
                                // smoothed values. A percentile or median cap can therefore differ
                                // between items and time steps, while a fixed cap (mode 0) keeps
                                // the value parsed above. With a selection, only selected cells
                                // enter the percentile. For example, 95 becomes the fraction 0.95.
                                if (comboBox_CapHigher.SelectedIndex == 1)
                                {
                                    capValueHigher = (checkBox_InSel.Checked) ? Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, selection, capPercentileHigher / 100)
                                                                            : Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileIn.NoDataValue, capPercentileHigher / 100);
                                }
                                else if (comboBox_CapHigher.SelectedIndex == 2)
                                {
                                    // Median mode: the 0.5 percentile times the multiplier. For
                                    // example, a median of 10 with a multiplier of 1.5 caps at 15.
                                    capValueHigher = (checkBox_InSel.Checked) ? Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, selection, 0.5f)
                                                                            : Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileIn.NoDataValue, 0.5f);
                                    capValueHigher *= capMultiplierHigher;
                                }
                            }

                            if (checkBox_CapLower.Checked)
                            {
                                if (comboBox_CapLower.SelectedIndex == 1)
                                {
                                    capValueLower = (checkBox_InSel.Checked) ? Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, selection, capPercentileLower / 100)
                                                                            : Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileIn.NoDataValue, capPercentileLower / 100);
                                }
                                else if (comboBox_CapLower.SelectedIndex == 2)
                                {
                                    capValueLower = (checkBox_InSel.Checked) ? Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, selection, 0.5f)
                                                                            : Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileIn.NoDataValue, 0.5f);
                                    capValueLower *= capMultiplierLower;
                                }
                            }

                            // Both limits are always passed. An unticked side keeps its extreme
                            // float bound. After this call, nCapped is logged as the count below
                            // and nValues, overwritten by reference, as the count above.
                            _dfs2FileOut.Values = Math2D.Capping(_dfs2FileOut.Values, _dfs2FileIn.nY, _dfs2FileIn.nX, _dfs2FileIn.NoDataValue, capValueLower, capValueHigher,
                                ref nCapped, ref nValues);
                            if (checkBox_CapHigher.Checked)
                                _logfile.WriteLine("  Number of cells capped above specified value of " + capValueHigher + " = " + nValues);
                            if (checkBox_CapLower.Checked)
                                _logfile.WriteLine("  Number of cells capped below specified value of " + capValueLower + " = " + nCapped);
                        }
                    }
                    // Without full functionality, _nMaxFree is passed along with the values. The
                    // trial notice after the loops states that only the first 50x50 values are
                    // saved.
                    _dfs2FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, _nMaxFree);

                    // k continues from the static loop into the dynamic loop, so the bar reaches
                    // 100 only after the last dynamic matrix.
                    k++;
                    toolStripProgressBar1.Value = (k * 100) / n;
                }

                // Runs after all static items and before the first time step, when the output
                // switches from its builder to the file object.
                _dfs2FileOut.Dfs2File = _dfs2FileOut.Builder.GetFile();                     // Needed to write static items

                // Write dynamic items
                DateTime DT0 = System.DateTime.Now;
                for (int t = 0; t < _dfs2FileIn.nT; t++)
                {
                    _dfs2FileOut.OkValues = true;
                    // The remaining-time estimate needs at least one finished step, so it is added
                    // from the second step on, based on the start time DT0.
                    string sProcessTime = "Processsing dfs2 file time step " + (t + 1).ToString("0") + "/" + _dfs2FileIn.nT.ToString("0");
                    if (t > 0)
                        sProcessTime += ". Remaining " + Math0D.GetRemainingTime(t, _dfs2FileIn.nT, DT0);
                    sProcessTime += "...";
                    toolStripStatusLabel1.Text = sProcessTime;
                    // Repaints the status text each time step. It also lets pending input such as
                    // the Escape key reach the key handler before the next item.
                    Application.DoEvents();
                    _logfile.WriteLine(sProcessTime);

                    // Input and output use the same time step and item indices, so each smoothed
                    // matrix is written to the position it was read from.
                    _dfs2FileIn.kT = t;
                    _dfs2FileOut.kT = _dfs2FileIn.kT;
                    for (int i = 0; i < _dfs2FileIn.nI; i++)
                    {
                        if (abortOnEscape())
                            return;
                        _logfile.WriteLine(" Dynamic Item " + (i + 1) + " : " + _dfs2FileIn.ListI[i] + " ...");
                        _dfs2FileIn.kI = i;
                        _dfs2FileIn.ReadMatrix();
                        _dfs2FileOut.kI = _dfs2FileIn.kI;
                        // Same processing as the static items, applied to dynamic item i at time
                        // step t.
                        _dfs2FileOut.Values = Math2D.Smoothing(_dfs2FileIn.Values, _dfs2FileIn.nY, _dfs2FileIn.nX, _dfs2FileIn.NoDataValue, searchRadius, checkBoxNoData.Checked,
                            comboBox_AvgSelect.SelectedIndex, float.Parse(textBox_RadiusCenCell.Text), ref nValues, ref nMean);
                        _logfile.WriteLine("  Number of cells in the average: maximum= " + nValues + (checkBoxNoData.Checked ? "" : ", mean= " + nMean));

                        if (!checkBoxNoData.Checked)
                        {
                            if (checkBox_CapHigher.Checked || checkBox_CapLower.Checked)
                            {
                                float[] stats = Math2D.GetStats(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, selection);
                                _logfile.WriteLine("  Min= " + stats[0] + ", Max= " + stats[1] + ", Mean= " + stats[2] + ", Std= " + stats[3] + ", Median= " + stats[4]);

                                if (checkBox_CapHigher.Checked)
                                {
                                    if (comboBox_CapHigher.SelectedIndex == 1)
                                    {
                                        capValueHigher = (checkBox_InSel.Checked) ? Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, selection, capPercentileHigher / 100)
                                                                                : Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileIn.NoDataValue, capPercentileHigher / 100);
                                    }
                                    else if (comboBox_CapHigher.SelectedIndex == 2)
                                    {
                                        capValueHigher = (checkBox_InSel.Checked) ? Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, selection, 0.5f)
                                                                                : Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileIn.NoDataValue, 0.5f);
                                        capValueHigher *= capMultiplierHigher;
                                    }
                                }

                                if (checkBox_CapLower.Checked)
                                {
                                    if (comboBox_CapLower.SelectedIndex == 1)
                                    {
                                        capValueLower = (checkBox_InSel.Checked) ? Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, selection, capPercentileLower / 100)
                                                                                : Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileIn.NoDataValue, capPercentileLower / 100);
                                    }
                                    else if (comboBox_CapLower.SelectedIndex == 2)
                                    {
                                        capValueLower = (checkBox_InSel.Checked) ? Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileOut.nY, _dfs2FileOut.nX, _dfs2FileIn.NoDataValue, selection, 0.5f)
                                                                                : Math2D.GetPercentile(_dfs2FileOut.Values, _dfs2FileIn.NoDataValue, 0.5f);
                                        capValueLower *= capMultiplierLower;
                                    }
                                }

                                _dfs2FileOut.Values = Math2D.Capping(_dfs2FileOut.Values, _dfs2FileIn.nY, _dfs2FileIn.nX, _dfs2FileIn.NoDataValue, capValueLower, capValueHigher,
                                    ref nCapped, ref nValues);
                                if (checkBox_CapHigher.Checked)
                                    _logfile.WriteLine("  Number of cells capped above specified value of " + capValueHigher + " = " + nValues);
                                if (checkBox_CapLower.Checked)
                                    _logfile.WriteLine("  Number of cells capped below specified value of " + capValueLower + " = " + nCapped);
                            }
                        }
                        _dfs2FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, _nMaxFree);

                        k++;
                        toolStripProgressBar1.Value = (k * 100) / n;
                    }
                }

                _dfs2FileIn.Close();
                _dfs2FileOut.Close();
                _logfile.WriteLine("Successful attempt to create file " + _dfs2FileOut.FileName);
                toolStripStatusLabel1.Text = "File created.";
                // The trial notice appears only when full functionality is off and the grid is
                // larger than _nMaxFree in either direction. For example, a 40x60 grid triggers
                // it.
                if (!_currentRegistration.OkFullFunctionality && ((_dfs2FileOut.nX > _nMaxFree) || (_dfs2FileOut.nY > _nMaxFree)))
                {
                    MessageBox.Show("Only the first " + _nMaxFree + "x" + _nMaxFree + " values were saved.", "Trial version notification"
                        , MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Counts only successful writes. The counter is saved when the form closes.
                _UT.nExecutions++;
            }
            else
            {
                _logfile.WriteLine("Failed attempt to create file " + _dfs2FileOut.FileName);
                _logfile.WriteLine("In " + _dfs2FileOut.FilePath);
                toolStripStatusLabel1.Text = "Failed attempt to create file.";
            }

            _dfs2FileIn.Close();                                            // Open since beginning
            // In quiet mode the log is closed with false. Interactive runs pass true.
            _logfile.Close(!_quietMode);
            Enabled = true;
        }

        /// <summary>
        /// Choosing another path clears the file name and opens the dialog in that directory. When
        /// the code refills the combo, _okChanging is raised and this handler does nothing.
        /// </summary>
        private void comboBox_PathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_NameIn.Text = "";
                button_FileIn_Click(null, null);
            }
        }

        private void comboBox_PathInSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_NameInSel.Text = "";
                button_FileInSel_Click(null, null);
            }
        }

        /// <summary>
        /// The central-cell radius is only meaningful for the two weighted averages, so its label
        /// and box are hidden for index 0.
        /// </summary>
        private void comboBox_AvgSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            label_RadiusCenCell.Visible = (comboBox_AvgSelect.SelectedIndex > 0);
            textBox_RadiusCenCell.Visible = (comboBox_AvgSelect.SelectedIndex > 0);
        }

        /// <summary>
        /// The value and mode inputs follow the check box. check_InSel then decides whether a
        /// selection is allowed.
        /// </summary>
        private void checkBox_CapHigher_CheckedChanged(object sender, EventArgs e)
        {
            textBox_CapHigher.Enabled = checkBox_CapHigher.Checked;
            comboBox_CapHigher.Enabled = checkBox_CapHigher.Checked;
            check_InSel();
        }

        private void checkBox_CapLower_CheckedChanged(object sender, EventArgs e)
        {
            textBox_CapLower.Enabled = checkBox_CapLower.Checked;
            comboBox_CapLower.Enabled = checkBox_CapLower.Checked;
            check_InSel();
        }

        /// <summary>
        /// No Data mode hides both caps and unticks them. Because unticking fires the cap handlers,
        /// the selection box is also disabled and unticked. The write button text changes to match
        /// the mode.
        /// </summary>
        private void checkBoxNoData_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxNoData.Checked)
            {
                checkBox_CapHigher.Visible = false;
                checkBox_CapHigher.Checked = false;
                checkBox_CapLower.Visible = false;
                checkBox_CapLower.Checked = false;
                textBox_CapHigher.Visible = false;
                textBox_CapLower.Visible = false;
                comboBox_CapHigher.Visible = false;
                comboBox_CapLower.Visible = false;
                button_Write.Text = "Fill gaps in dfs2 file";
            }
            else
            {
                checkBox_CapHigher.Visible = true;
                checkBox_CapLower.Visible = true;
                textBox_CapHigher.Visible = true;
                textBox_CapLower.Visible = true;
                comboBox_CapHigher.Visible = true;
                comboBox_CapLower.Visible = true;
                button_Write.Text = "Smooth dfs2 file";
            }
            check_InSel();
        }
        private void comboBox_CapHigher_SelectedIndexChanged(object sender, EventArgs e)
        {
            check_InSel();
        }
        private void comboBox_CapLower_SelectedIndexChanged(object sender, EventArgs e)
        {
            check_InSel();
        }
        /// <summary>
        /// A selection only affects percentile and median caps, so the selection box is enabled
        /// only when a ticked cap uses mode 1 or 2. Otherwise it is unticked as well. For example,
        /// a higher cap "as value" with no lower cap disables it.
        /// </summary>
        private void check_InSel()
        {
            checkBox_InSel.Enabled = (checkBox_CapHigher.Checked && comboBox_CapHigher.SelectedIndex > 0) || (checkBox_CapLower.Checked && comboBox_CapLower.SelectedIndex > 0);
            if (!checkBox_InSel.Enabled)
                checkBox_InSel.Checked = false;
            // Called directly so the selection group's visibility and the write button's state are
            // updated even when Checked did not change.
            checkBox_InSel_CheckedChanged(null, null);
        }
        private void checkBox_InSel_CheckedChanged(object sender, EventArgs e)
        {
            groupBox_InSel.Visible = checkBox_InSel.Checked;
            // Writing needs a read input header, and also a read selection header whenever the
            // selection is ticked.
            button_Write.Enabled = _dfs2FileIn.OkHeader && (!checkBox_InSel.Checked || _dfs2FileInSel.OkHeader);
        }

        /// <summary>
        /// Runs on every close, including the automatic close after an unattended run. It closes
        /// the log with false, closes all three grid objects and saves the usage record.
        /// </summary>
        private void FormSmooth_dfs2_files_FormClosing(object sender, FormClosingEventArgs e)
        {
            _logfile.Close(false);
            _dfs2FileIn.Close();
            _dfs2FileInSel.Close();
            _dfs2FileOut.Close();
            _UT.Record();
        }

        /// <summary>
        /// Polled between matrices. When Escape has been pressed it reports the abort in the status
        /// bar and the log, closes all three grid files and re-enables the form. The caller then
        /// returns immediately.
        /// </summary>
        private bool abortOnEscape()
        {
            if (_okEscPressed)
            {
                toolStripStatusLabel1.Text = "Process aborted by user...";
                _logfile.WriteLine("Process aborted by user...");
                CloseFiles();
                Enabled = true;
                return true;
            }
            else
                return false;
        }
        private void CloseFiles()
        {
            _dfs2FileIn.Close();
            _dfs2FileInSel.Close();
            _dfs2FileOut.Close();
        }

        /// <summary>
        /// KeyPreview is set on the form, so Escape is seen here regardless of which control has
        /// focus. It only raises the flag, and the write loop acts on it before the next matrix.
        /// </summary>
        private void FormSmooth_dfs2_files_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                _okEscPressed = true;
            }
        }
    }
}
