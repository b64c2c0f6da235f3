/*
 * Builds a runoff .rof file, with an optional text hydrograph .dat and calculation report, from a
 * SWMM5 .inp or an existing hydrograph .dat. LoadInputFile picks ReadInp0 or ReadDatFile0 by
 * extension: the first fills the parameter ranges and the gage check ok_R3, and the second fixes
 * _nSubs, _Ots and _nOts for a second read. The rain controls go through loadRainTimeSeries, which
 * fills _RainTime, _RainFall, rainNorm and ok_RF. buttonGenerateRof_Click either rereads the .dat
 * into time slots or calls ExtractInpData and runs Runoff_CN_UH per subcatchment, then hands the
 * arrays to SWMM5ROF and SWMM5HydrogDat.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

namespace EvnoMex
{
    public partial class FormGenerate_Rof : Form
    {
        /// <summary>
        /// Of the four-slot FilePath array built in the constructor, this form uses slot 0 for the
        /// last folder chosen, slot 2 as the fallback dialog folder and slot 3 as a stored folder;
        /// OkFullFunctionality decides how many subcatchments get computed.
        /// </summary>
        private Registration _currentRegistration;
        private UsageTracking _UT;
        private const int _nMaxFree = 1;
        private Log _logfile;
        private FilePathList _pathList;
        /// <summary>
        /// Starts true so the path combo handlers stay inactive while the constructor fills the
        /// combos; it is false only between user actions, and any code that sets a path combo's
        /// SelectedIndex must raise it first.
        /// </summary>
        private bool _okChanging = true;
        private SWMM5INP _inpfile;

        /// <summary>
        /// Matches comboBoxExisting's index for values 0 to 2; buttonRainFile_Click sets 3 or 4
        /// from the chosen file's extension, and generation reads it to decide whether each
        /// subcatchment takes its own gage curve.
        /// </summary>
        private int _RainSource = 0;

        /// <summary>
        /// Parallel arrays of times and rainfall values for the current curve, shared by every
        /// subcatchment unless _RainSource is 2, in which case buttonGenerateRof_Click swaps in
        /// each subcatchment's gage arrays before building its runoff.
        /// </summary>
        private double[] _RainTime;
        private double[] _RainFall;
        /// <summary>
        /// Bounds collected by ReadInp0 across all parsable subcatchment descriptions; they are
        /// only shown on the Parameters tab, and each checkbox handler puts the "[ min, max ]" text
        /// back when its box is checked again.
        /// </summary>
        private double _minTC;
        private double _maxTC;
        private double _minCN;
        private double _maxCN;
        private double _minIACoeff;
        private double _maxIACoeff;
        private double _minPRF;
        private double _maxPRF;
        private double _minTP;
        private double _maxTP;
        /// <summary>
        /// Uniform values used for every subcatchment when the matching checkbox is cleared; the
        /// TextChanged handlers overwrite them with what the user types, and loadRainTimeSeries
        /// replaces _defaultTP with the total of a non-normalized curve.
        /// </summary>
        private double _defaultTC = 15;
        private double _defaultCN = 90;
        private double _defaultIACoeff = 0.2;
        private int _defaultPRF = 256;
        private double _defaultTP = 10;
        /// <summary>
        /// Factor that turns computed runoff into the model's flow units; ExtractInpData takes it
        /// from FlowUnitConv by the FLOW_UNITS index, so for CFS it is 1 and the runoff is used
        /// unchanged.
        /// </summary>
        private double _FlowConversion;
        /// <summary>
        /// Output step in minutes: ReadDatFile0 takes it as the smallest time gap in a .dat, and an
        /// .inp run reads it from textBox_OutTS before computing runoff.
        /// </summary>
        private double _Ots;
        private int _nSubs;
        private int _FlowUnits;
        /// <summary>
        /// Number of output time slots per subcatchment; it sizes every zero-filled array and is
        /// passed to SWMM5ROF, so all Rof rows share this length.
        /// </summary>
        private int _nOts;

        private int[] _SubPRF;
        private int[] _TSFormat;
        private int[] _SubRain;
        /// <summary>
        /// Subcatchment names in row order, refilled by ExtractInpData or by the .dat second read,
        /// and written to the hydrograph .dat output.
        /// </summary>
        private string[] SubNames;
        private string FlowUnitAbrv;
        /// <summary>
        /// Simulation start from the [OPTIONS] section; dated time-series rows are turned into
        /// minutes measured from this moment.
        /// </summary>
        private DateTime StartDateTime;

        private bool RainPageActive = false;
        /// <summary>
        /// True once the current rainfall curve ends at 1, either as read or after scaling; when
        /// true, generation multiplies the curve by each subcatchment's total precipitation.
        /// </summary>
        private bool rainNorm = false;
        /// <summary>
        /// ok_Inp and ok_Dat record whether the last .inp or .dat read succeeded, ok_RF whether a
        /// rainfall curve is loaded, and ok_R3 whether the gages used by subcatchments have
        /// TIMESERIES sources.
        /// </summary>
        private bool ok_Inp = false;
        private bool ok_RF = true;
        private bool ok_R3 = false;
        private bool ok_Dat = false;
        private double[][][] RainGageTS;
        /// <summary>
        /// Set by the Escape key handler and reset at the start of each generation; the loops there
        /// check it after each Application.DoEvents so a key press can stop the run.
        /// </summary>
        private bool _okESCpressed;
        private bool _quietMode;
        public FormGenerate_Rof(string[] args)
        {
            // Controls must exist before the lines below fill combos and raise their change
            // handlers.
            InitializeComponent();
            _logfile = new Log();
            _okChanging = true;
            // The registration object is given a fresh four-slot path array, so slot 3 starts null
            // here and slot 0 holds the executable's folder until a file is chosen.
            _currentRegistration = new Registration("Generate_ROF");
            _currentRegistration.FilePath = new string[4];
            _currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath);
            _currentRegistration.FilePath[2] = Registration.GetGartenixToolboxPath();
            // Usage is recorded from registration data; FormClosing writes it out.
            _UT = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[2]);
            _pathList = new FilePathList();
            // FilePath[3] is used only when it names an existing folder; otherwise it is cleared
            // so the dialogs fall back to FilePath[2].
            if (Directory.Exists(_currentRegistration.FilePath[3]))
                updateComboBoxPaths(_currentRegistration.FilePath[3]);
            else
            {
                _currentRegistration.FilePath[3] = null;
                updateComboBoxPaths(_currentRegistration.FilePath[2]);
            }

            _currentRegistration.VerifyCodeInFile();
            // Moving from no selection to index 0 raises comboBoxExisting_SelectedIndexChanged,
            // which already loads the first built-in curve; the two lines after it set the same
            // state again.
            comboBoxExisting.SelectedIndex = 0;
            _RainSource = 0;
            loadRainTimeSeries();

            // From here on a user choice in either path combo clears the file name and opens the
            // matching file dialog.
            _okChanging = false;
            ok_Inp = false;
            ok_RF = true;
            ok_Dat = false;
            _okESCpressed = false;

            // A command-line argument runs the tool unattended: it loads the file, turns on both
            // outputs, generates and closes the form.
            if(_quietMode = (args.Length > 0))
            {
                // Keeps the path combo handlers from reopening a file dialog while the path list
                // is refreshed.
                _okChanging = true;
                // The argument must be a full path, because LoadInputFile splits it into folder
                // and file name.
                LoadInputFile(args[0]);
                checkBoxDat.Checked = true;
                checkBoxReport.Checked = true;
                // The handler ignores sender and arguments, so nulls are passed in quiet mode.
                buttonGenerateRof_Click(null, null);
                // Close disposes a form that has no window yet without FormClosing, so its work is
                // done here.
                FormGenerate_Rof_FormClosing(null, null);
                this.Close();
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _currentRegistration.VerifyCodeInFile();
            FormAbout formAbout = new FormAbout(_currentRegistration, "Tool to Generate a SWMM5 Runoff from a SWMM5 Input");
            formAbout.ShowDialog();
        }

        private void updateComboBox_InpPath(string filePath)
        {
            // This first call only tests whether the folder yields any paths; the list is fetched
            // again below when the combo is refilled.
            string[] paths = _pathList.updatePathList(filePath);
            // An empty path list means the folder does not exist, so the combo is simply emptied.
            if (paths.Length > 0)
            {   // this one protects against a nonexistent file path.
                string currentText = "";
                // With no input file name yet the new folder becomes the selection; otherwise the
                // text of the entry selected before the refill is kept, or an empty string when
                // nothing was selected.
                if (textBox_NameInp.Text.Length == 0)
                    currentText = filePath;
                else
                    currentText = comboBox_PathInp.SelectedIndex == -1 ? "" : comboBox_PathInp.Items[comboBox_PathInp.SelectedIndex].ToString();
                // Clearing and refilling the list changes SelectedIndex, which raises
                // comboBox_PathInp_SelectedIndexChanged; callers keep _okChanging true so that
                // handler does nothing.
                comboBox_PathInp.Items.Clear();
                comboBox_PathInp.Items.AddRange(_pathList.updatePathList(filePath));
                if (_pathList.maxWidth > 0)
                    comboBox_PathInp.DropDownWidth = _pathList.maxWidth;
                // Restores the previous selection, or the new path when no file name is loaded
                // yet.
                comboBox_PathInp.SelectedIndex = _pathList.GetIndex(currentText);
            }
            else
                comboBox_PathInp.Items.Clear();
        }

        /// <summary>
        /// Same steps as updateComboBox_InpPath but for the rainfall file combo, keyed on the
        /// rainfall file name box.
        /// </summary>
        private void updateComboBox_RainPath(string filePath)
        {
            string[] paths = _pathList.updatePathList(filePath);
            if (paths.Length > 0)
            {   // this one protects against a nonexistent file path.
                string currentText = "";
                if (textBoxRainFile.Text.Length == 0)
                    currentText = filePath;
                else
                    currentText = comboBoxRainFile.SelectedIndex == -1 ? "" : comboBoxRainFile.Items[comboBoxRainFile.SelectedIndex].ToString();
                comboBoxRainFile.Items.Clear();
                comboBoxRainFile.Items.AddRange(_pathList.updatePathList(filePath));
                if (_pathList.maxWidth > 0)
                    comboBoxRainFile.DropDownWidth = _pathList.maxWidth;
                comboBoxRainFile.SelectedIndex = _pathList.GetIndex(currentText);
            }
            else
                comboBoxRainFile.Items.Clear();
        }

        /// <summary>
        /// Both combos get the same folder list, so picking an input file also moves the rainfall
        /// path list to that folder, and picking a rainfall file moves the input path list.
        /// </summary>
        private void updateComboBoxPaths(string filePath)
        {
            updateComboBox_InpPath(filePath);
            updateComboBox_RainPath(filePath);
        }

        private void FormGenerate_Rof_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the flag is set here; the generation loops poll it and abort at their next
            // check.
            if (e.KeyCode == Keys.Escape)
            {
                _okESCpressed = true;
            }
        }
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab 2 is the Rain page; the flag lets rain-source changes update the status bar only
            // when it is visible.
            RainPageActive = (tabControl1.SelectedIndex == 2);
            // Tab order is Inp File, Parameters, Rain, so index 0 is the input tab; a .dat load
            // does not touch ok_Inp, so this status reflects the last .inp read.
            if (tabControl1.SelectedIndex == 0 && ok_Inp)
            {
                toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                toolStripStatusLabel1.Text = "SWMM5 Input Loaded";
            }

            else if (tabControl1.SelectedIndex == 2 && ok_RF)
            {
                toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                toolStripStatusLabel1.Text = "Rainfall Data Loaded";
            }
            else
            {
                toolStripProgressBar1.Value = 0;
                toolStripStatusLabel1.Text = "...";
            }
        }

        private void FormGenerate_Rof_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Log is closed before usage is recorded; quiet mode calls this directly, before
            // Close, so both steps still happen.
            _logfile.Close(false);
            _UT.Record();
        }

        /// <summary>
        /// Dialog wrapper around the file loader. _okChanging stays true while the combo is
        /// refilled so its SelectedIndexChanged does not reopen this dialog.
        /// </summary>
        private void button_FileInp_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            // Start folder is chosen in order: the selected path entry, then FilePath[3], then
            // FilePath[2]; with none of these the dialog keeps its own default.
            if (comboBox_PathInp.SelectedIndex >= 0 && comboBox_PathInp.Items.Count > 0)
            {
                openFileDialog_InpFile.InitialDirectory = comboBox_PathInp.Items[comboBox_PathInp.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[3] != null)
            {
                openFileDialog_InpFile.InitialDirectory = _currentRegistration.FilePath[3];
            }
            else if (_currentRegistration.FilePath[2] != null)
            {
                openFileDialog_InpFile.InitialDirectory = _currentRegistration.FilePath[2];
            }
            // A loaded name is offered again; otherwise a wildcard pattern fills the name box.
            openFileDialog_InpFile.FileName = textBox_NameInp.Text.Length > 0 ? textBox_NameInp.Text : "*.inp*";
            toolStripStatusLabel1.Text = "Opening SWMM5 .inp or .dat file ...";
            openFileDialog_InpFile.DefaultExt = ".inp";
            // Cancelling clears the file name, so the path combo and Generate stay tied to no
            // file.
            if (openFileDialog_InpFile.ShowDialog() == DialogResult.Cancel)
            {
                textBox_NameInp.Text = "";
                string message = "file not recognized.";
                _logfile.WriteLine(message);
                toolStripStatusLabel1.Text = message;
            }
            else
            {
                // Inputs are disabled during loading because the loaders call Application.DoEvents
                // and would otherwise accept clicks.
                groupBox1.Enabled = false;
                groupBox2.Enabled = false;
                buttonGenerateRof.Enabled = false;
                LoadInputFile(openFileDialog_InpFile.FileName);
            }
            // Controls are turned back on after both a cancel and a load, so Generate becomes
            // clickable even with no file; its own flag test then refuses to run.
            _okChanging = false;
            groupBox1.Enabled = true;
            groupBox2.Enabled = true;
            buttonGenerateRof.Enabled = true;

        }

        /// <summary>
        /// Loads an .inp or .dat by its full path; the extension alone picks the reader.
        /// </summary>
        private void LoadInputFile(string PathFileName)
        {
            // Name and folder are kept apart: the name box holds only the file name and the path
            // combo holds the folder, and later reads join the two again.
            textBox_NameInp.Text = Path.GetFileName(PathFileName);
            string filePath = Path.GetDirectoryName(PathFileName);
            _currentRegistration.FilePath[0] = filePath;
            updateComboBoxPaths(filePath);
            // Selecting the first refreshed entry would open the file dialog if _okChanging were
            // false; both callers raise it before calling.
            comboBox_PathInp.SelectedIndex = 0;
            // The log opens beside the first file loaded and stays open for the rest of the
            // session.
            if (!_logfile.IsOpen())
                _logfile.Open(filePath, textBox_NameInp.Text, "Log file created by Generate_Rof.exe");
            // Extension test ignores case, so ".DAT" also counts; any other extension is read as
            // an .inp.
            ok_Dat = Path.GetExtension(textBox_NameInp.Text).Equals(".dat", StringComparison.OrdinalIgnoreCase);
            if (ok_Dat)
                _logfile.WriteLine("Opening Runoff Hydrograph dat file ...");
            else
                _logfile.WriteLine("Opening SWMM5 input file ...");
            _logfile.WriteLine("File name: " + textBox_NameInp.Text);
            _logfile.WriteLine("File path: " + filePath);
            toolStripProgressBar1.Value = 0;
            _currentRegistration.VerifyCodeInFile();
            string message = "Reading " + (ok_Dat ? "dat" : "inp") + " file...";
            _logfile.WriteLine(message);
            toolStripStatusLabel1.Text = message;
            message = "";
            string sMessages = "";
            if (ok_Dat)
            {
                // On success _nSubs, _Ots and _nOts describe this .dat, and
                // buttonGenerateRof_Click depends on them when it reads the file a second time.
                ok_Dat = ReadDatFile0(filePath, textBox_NameInp.Text, out sMessages);

                if (ok_Dat)
                {
                    message = "Runoff hydrograph dat file read sucessfully.";
                    // A .dat file already holds hydrographs, so the output options, parameter and
                    // rain pages are switched off.
                    groupBox1.Visible = false;
                    tabPage_Parameters.Enabled = false;
                    tabPage_Rain.Enabled = false;
                }
            }
            else
            {
                // ok_Dat is already false on this branch, so Generate will take the .inp route if
                // this read succeeds.
                ok_Inp = ReadInp0(filePath, textBox_NameInp.Text, out sMessages);

                if (ok_Inp)
                {
                    message = "SWMM5 Input read sucessfully.";
                    groupBox1.Visible = true;
                    tabPage_Parameters.Enabled = true;
                    tabPage_Rain.Enabled = true;

                }
            }
            // On a failed read message stays empty, so a blank line is logged and the status text
            // is cleared.
            _logfile.WriteLine(message);
            toolStripStatusLabel1.Text = message;
            // ReadDatFile0 returns its summary counts in sMessages on success, so a .dat load
            // displays the log; for an .inp only messages from GuessVersion do.
            if (sMessages.Length > 0)
            {
                _logfile.WriteLine(sMessages);
                _logfile.Display();
            }
        }

        /// <summary>
        /// Scans each subcatchment description only for the min and max of TC, CN, IA coefficient,
        /// PRF and total precipitation shown on the Parameters tab, and whether every rain gage that
        /// a subcatchment uses has a TIMESERIES source. Returns whether the version check recognised
        /// the file.
        /// </summary>
        private bool ReadInp0(string filePath, string fileName, out string sMessages)
        {
            sMessages = "";
            _inpfile = new SWMM5INP(" ");
            // An empty version string means the file was not recognised; the section tables are
            // read only otherwise, and it is also the return value.
            string sVersion = _inpfile.GuessVersion(filePath, fileName, ref sMessages);
            toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
            Application.DoEvents();
            if (sVersion.Length > 0)
            {
                // Section indexes point into TokensRow, TokensTable and TokensTableDesc, where
                // rows are section lines and columns their fields.
                int kSubs = _inpfile.get_ktokens("[SUBCATCHMENTS]");
                int kInf = _inpfile.get_ktokens("[INFILTRATION]");
                int kRG = _inpfile.get_ktokens("[RAINGAGES]");
                _nSubs = _inpfile.TokensRow[kSubs];

                // Bounds start at the opposite extremes so the first parsed value replaces both;
                // for TC values 10, 25 and 15 the box shows "[ 10, 25 ]".
                _minTC = double.MaxValue;
                _maxTC = double.MinValue;
                _minCN = double.MaxValue;
                _maxCN = double.MinValue;
                _minIACoeff = double.MaxValue;
                _maxIACoeff = double.MinValue;
                _minPRF = double.MaxValue;
                _maxPRF = double.MinValue;
                _minTP = double.MaxValue;
                _maxTP = double.MinValue;

                toolStripProgressBar1.Maximum = _nSubs;
                toolStripProgressBar1.Value = 0;
                toolStripStatusLabel1.Text = "Reading Runoff Parameters";
                Application.DoEvents();
                for (int i = 0; i < _nSubs; i++)
                {
                    // A row without a description is skipped by continue, so the progress bar is
                    // not advanced for it.
                    string[] T = _inpfile.TokensTableDesc[kSubs][i];
                    if (T == null)
                        continue;
                    // The description is split on ',' and '=' into name/value pairs, so values sit
                    // at odd indices 1, 3, 5, 7, 9 in the order TC, CN, IA, PRF, TP.
                    string[] subDesc = T[0].Split(new char[] { ',', '=' });

                    // A description that does not parse is left out of the ranges; if none parse,
                    // the bounds stay at double.MaxValue and MinValue.
                    try
                    {
                        // Only positions are read, so the key text at even indices can be
                        // anything; a description with fewer than ten parts throws and is ignored.
                        double TC = Convert.ToDouble(subDesc[1]);
                        double CN = Convert.ToDouble(subDesc[3]);
                        double IACoeff = Convert.ToDouble(subDesc[5]);
                        int PRF = Convert.ToInt32(subDesc[7]);
                        double TP = Convert.ToDouble(subDesc[9]);

                        _minTC = _minTC < TC ? _minTC : TC;
                        _minCN = _minCN < CN ? _minCN : CN;
                        _minIACoeff = _minIACoeff < IACoeff ? _minIACoeff : IACoeff;
                        _minPRF = _minPRF < PRF ? _minPRF : PRF;
                        _minTP = _minTP < TP ? _minTP : TP;

                        _maxTC = _maxTC > TC ? _maxTC : TC;
                        _maxCN = _maxCN > CN ? _maxCN : CN;
                        _maxIACoeff = _maxIACoeff > IACoeff ? _maxIACoeff : IACoeff;
                        _maxPRF = _maxPRF > PRF ? _maxPRF : PRF;
                        _maxTP = _maxTP > TP ? _maxTP : TP;
                    }
                    catch
                    {
                        //bad format or name, ignore
                    }
                    toolStripProgressBar1.Value++;
                    Application.DoEvents();
                }
                // Checking a box raises its CheckedChanged only when it was unchecked; the text
                // lines after this write the ranges also for boxes that were already checked.
                checkBox_TC.Checked = true;
                checkBox_CN.Checked = true;
                checkBox_IA.Checked = true;
                checkBox_PF.Checked = true;
                checkBox_PT.Checked = true;
                textBox_TC.Text = "[ " + _minTC.ToString() + ", " + _maxTC.ToString() + " ]";
                textBox_CN.Text = "[ " + _minCN.ToString() + ", " + _maxCN.ToString() + " ]";
                textBox_IA.Text = "[ " + _minIACoeff.ToString() + ", " + _maxIACoeff.ToString() + " ]";
                textBox_PF.Text = "[ " + _minPRF.ToString() + ", " + _maxPRF.ToString() + " ]";
                textBox_PT.Text = "[ " + _minTP.ToString() + ", " + _maxTP.ToString() + " ]";
                ok_R3 = true;
                // ok_R3 starts true and is ANDed for every match of a subcatchment's gage column
                // with a gage row; one used gage whose source column does not start with
                // TIMESERIES makes it false, and a file with no gage rows leaves it true.
                for (int i = 0; i < _inpfile.TokensRow[kRG]; i++)
                    for (int j = 0; j < _nSubs; j++)
                        if (_inpfile.TokensTable[kSubs][j, 1].Equals(_inpfile.TokensTable[kRG][i, 0]))
                            ok_R3 &= _inpfile.TokensTable[kRG][i, 4].Trim().StartsWith("TIMESERIES");
                // A gage curve chosen for an earlier file is checked again for this one.
                if (_RainSource == 2)
                    loadRainTimeSeries();
            }
            return sVersion.Length > 0;
        }

        /// <summary>
        /// Reads start time, flow units, per-subcatchment parameters and rain-gage series from the
        /// loaded .inp. All outputs stay null when the file has no rows read.
        /// </summary>
        private bool ExtractInpData(out double[] SubTC, out double[] SubCN, out double[] SubIACoeff, out double[] SubTP, out double[] SubArea,
                                   out int[] SubPRF, out int[] SubRain, out double[][][] RainGageTS)
        {
            SubTC = null;
            SubCN = null;
            SubIACoeff = null;
            SubTP = null;
            SubArea = null;
            SubPRF = null;
            SubRain = null;
            RainGageTS = null;
            // Outputs are left null when readCount is 0, and the method returns true in either
            // case.
            if (_inpfile.readCount > 0)
            {
                #region ReadData

                int kSubs = _inpfile.get_ktokens("[SUBCATCHMENTS]");
                int kOpt = _inpfile.get_ktokens("[OPTIONS]");
                int kRG = _inpfile.get_ktokens("[RAINGAGES]");
                _nSubs = _inpfile.TokensRow[kSubs];

                bool start_date = false;
                bool start_time = false;
                bool Flow_Units = false;
                string Start_Day = "";
                string Start_Time = "";
                string[] FlowUnits = { "CFS", "GPM", "MGD", "CMS", "LPS", "MLD" };
                double[] FlowUnitConv = { 1, 448.831169, 0.646317, 0.028316846368677356, 28.316847, 2.446576 };
                string[] TSFormat = { "INTENSITY", "VOLUME", "CUMULATIVE" };
                // Stops scanning once all three options are found; the index is pushed past the
                // end.
                for (int i = 0; i < _inpfile.TokensRow[kOpt]; i++)
                {
                    if (_inpfile.TokensTable[kOpt][i, 0].Equals("START_DATE"))
                    {
                        start_date = true;
                        Start_Day = _inpfile.TokensTable[kOpt][i, 1];
                    }
                    if (_inpfile.TokensTable[kOpt][i, 0].Equals("START_TIME"))
                    {
                        start_time = true;
                        Start_Time = _inpfile.TokensTable[kOpt][i, 1];

                    }
                    if (_inpfile.TokensTable[kOpt][i, 0].Equals("FLOW_UNITS"))
                    {
                        Flow_Units = true;
                        // FlowUnits and FlowUnitConv are parallel arrays; indices 0 to 2 are US
                        // units and 3 to 5 SI, which the later "<= 2" tests depend on.
                        _FlowUnits = Array.IndexOf(FlowUnits, _inpfile.TokensTable[kOpt][i, 1]);
                        _FlowConversion = FlowUnitConv[_FlowUnits];
                        FlowUnitAbrv = FlowUnits[_FlowUnits];
                    }
                    if (start_date && start_time && Flow_Units)
                        i = _inpfile.TokensRow[kOpt];
                }
                // Indices 0 to 2 of FlowUnits are the US units, so the total precipitation label
                // switches to millimeters for the SI ones.
                labelPTUnits.Text = _FlowUnits <=2 ? "inches" : "millimeters";
                // START_DATE is read as MM/dd/yyyy and START_TIME as HH:mm:ss by fixed offsets,
                // for example "01/15/2020" and "06:00:00".
                StartDateTime = new DateTime(Convert.ToInt32(Start_Day.Substring(6)), Convert.ToInt32(Start_Day.Substring(0, 2)),
                                            Convert.ToInt32(Start_Day.Substring(3, 2)), Convert.ToInt32(Start_Time.Substring(0, 2)),
                                            Convert.ToInt32(Start_Time.Substring(3, 2)), Convert.ToInt32(Start_Time.Substring(6)));


                // All arrays follow subcatchment row order, so index s means the same subcatchment
                // in every array, in SubNames and in the rows of Rof.
                SubNames = new string[_nSubs];
                SubTC = new double[_nSubs];
                SubCN = new double[_nSubs];
                SubIACoeff = new double[_nSubs];
                SubPRF = new int[_nSubs];
                SubTP = new double[_nSubs];
                SubArea = new double[_nSubs];
                SubRain = new int[_nSubs];
                List<string> Gages = new List<string>();
                toolStripProgressBar1.Maximum = _nSubs;
                toolStripProgressBar1.Value = 0;
                toolStripStatusLabel1.Text = "Reading Runoff Parameters";
                Application.DoEvents();
                for (int i = 0; i < _nSubs; i++)
                {
                    SubNames[i] = _inpfile.TokensTable[kSubs][i, 0];
                    if (!Gages.Contains(_inpfile.TokensTable[kSubs][i, 1]))
                        Gages.Add(_inpfile.TokensTable[kSubs][i, 1]);
                    // Area is turned to square feet in US units (43560 per acre) and to square
                    // feet from hectares in SI (107639 per hectare).
                    SubArea[i] = Convert.ToDouble(_inpfile.TokensTable[kSubs][i, 3]) * (_FlowUnits <=2 ? 43560 : 107639);
                    // Gages lists distinct gage names in first-seen order; each subcatchment
                    // stores its gage position.
                    SubRain[i] = Gages.IndexOf(_inpfile.TokensTable[kSubs][i, 1]);
                    string[] T = _inpfile.TokensTableDesc[kSubs][i];
                    // Without a description the parameters keep 0.
                    if (T == null)
                        continue;
                    // Same positional layout as in ReadInp0: TC, CN, IA coefficient, PRF and TP
                    // sit at indices 1, 3, 5, 7 and 9.
                    string[] subDesc = T[0].Split(new char[] { ',', '=' });
                    try
                    {

                        SubTC[i] = Convert.ToDouble(subDesc[1]);
                        SubCN[i] = Convert.ToDouble(subDesc[3]);
                        SubIACoeff[i] = Convert.ToDouble(subDesc[5]);
                        SubPRF[i] = Convert.ToInt32(subDesc[7]);
                        SubTP[i] = Convert.ToDouble(subDesc[9]);
                    }
                    catch
                    {
                        // Assignments run in order, so values parsed before the failing one are
                        // kept and the rest stay 0 for this subcatchment.
                        _logfile.WriteLine("Subcatchment " + SubNames[i] + ": TC, CN, IA, PRF or TP not read from its description.");
                    }
                    toolStripProgressBar1.Value++;
                    Application.DoEvents();
                }
                // Both arrays are indexed by a gage's position in Gages, the same index stored in
                // SubRain.
                _TSFormat = new int[Gages.Count];
                string[] TimeSeries = new string[Gages.Count];
                // Reset here, so unlike ReadInp0 the flag ends true only if at least one used gage
                // row was seen and no used gage before the break had another source.
                ok_R3 = false;
                for (int i = 0; i < _inpfile.TokensRow[kRG]; i++)
                {
                    if (Gages.Contains(_inpfile.TokensTable[kRG][i, 0]))
                    {
                        int tindex = Gages.IndexOf(_inpfile.TokensTable[kRG][i, 0]);
                        // Only gages whose source is TIMESERIES are usable; the loop stops at the
                        // first gage with another source, and no gage series is read.
                        string[] Source = _inpfile.TokensTable[kRG][i, 4].Trim().Split(' ');
                        if (Source[0].Equals("TIMESERIES"))
                        {
                            // _TSFormat is 0 for INTENSITY, 1 for VOLUME and 2 for CUMULATIVE,
                            // matching the branches below.
                            _TSFormat[tindex] = Array.IndexOf(TSFormat, _inpfile.TokensTable[kRG][i, 1]);
                            TimeSeries[tindex] = Source[1];
                            ok_R3 = true;
                        }
                        else
                        {
                            ok_R3 = false;
                            break;
                        }
                    }

                }

                if (ok_R3)
                {
                    // One entry per used gage, each holding a time array and a cumulative rainfall
                    // array.
                    RainGageTS = new double[Gages.Count][][];

                    int kTimeSeries = _inpfile.get_ktokens("[TIMESERIES]");
                    List<string> TSTimes = new List<string>();
                    for (int i = 0; i < TimeSeries.Length; i++)
                    {
                        List<double> Time = new List<double>();
                        List<double> Data = new List<double>();

                        double totald = 0;
                        double curd = -1;

                        for (int j = 0; j < _inpfile.TokensRow[kTimeSeries]; j++)
                        {
                            // Each row is matched on its series name in column 0; column 1 holds
                            // the date or is empty, column 2 the time and column 3 the value.
                            if (TimeSeries[i].Equals(_inpfile.TokensTable[kTimeSeries][j, 0]))
                            {
                                // With no date field the time token is hours and minutes turned
                                // into minutes, for example "2:30" gives 150.
                                if (_inpfile.TokensTable[kTimeSeries][j, 1].Equals(""))
                                {
                                    string[] Ttokens = _inpfile.TokensTable[kTimeSeries][j, 2].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                                    Time.Add(Convert.ToDouble(Ttokens[0]) * 60 + (Ttokens.Length > 1 ? Convert.ToDouble(Ttokens[1]) : 0));
                                }
                                else
                                {
                                    string[] Dtokens = _inpfile.TokensTable[kTimeSeries][j, 1].Split('/');
                                    string[] Ttokens = _inpfile.TokensTable[kTimeSeries][j, 2].Split(':');
                                    DateTime CurTime = new DateTime(Convert.ToInt32(Dtokens[2]), Convert.ToInt32(Dtokens[0]), Convert.ToInt32(Dtokens[1]),
                                                                   Convert.ToInt32(Ttokens[0]), Convert.ToInt32(Ttokens[1]),
                                                                   Ttokens.Length == 3 ? Convert.ToInt32(Ttokens[2]) : 0);
                                    // Dated entries become minutes since the simulation start.
                                    Time.Add(CurTime.Subtract(StartDateTime).TotalMinutes);

                                }
                                // SI depths are turned into inches, for example 25.4 mm becomes 1.
                                curd = Convert.ToDouble(_inpfile.TokensTable[kTimeSeries][j, 3]) / (_FlowUnits <=2 ? 1.0 : 25.4);
                                Data.Add(curd);
                                totald += curd;
                            }
                            else if (Data.Count > 0)
                            {
                                // Rows of one series are expected to be consecutive; reading stops
                                // at the first row of another name after data began.
                                break;
                            }
                        }
                        // Values so far are in inches; the next step turns intensity or volume
                        // rows into a running total.
                        double[] dataarray = Data.ToArray();
                        double[] timearray = Time.ToArray();
                        double _totald;
                        // Format 0 uses the times to integrate intensity, format 1 sums volumes,
                        // and format 2 or an unknown format (-1) leaves the values as read, taken
                        // to be cumulative already.
                        if (_TSFormat[i] == 0)
                        {
                            dataarray = Intensity2Cumulative(dataarray, timearray, out _totald);
                        }
                        else if (_TSFormat[i] == 1)
                        {
                            dataarray = Vol2Cumulative(dataarray, out _totald);
                        }
                        // Each gage series is made cumulative and scaled so its last value is 1,
                        // which lets the precipitation total be applied per subcatchment.
                        curd = dataarray[dataarray.Length - 1];
                        // Exact comparison: a series ending at 0.9999 is scaled rather than
                        // flagged.
                        if (curd == 1)
                        {
                            rainNorm = true;
                        }
                        else
                        {
                            dataarray = Math1D.MultFactor(dataarray, 1 / curd);
                        }
                        // Index 0 holds times in minutes and index 1 cumulative fractions;
                        // generation reads them as RainGageTS[gage][0] and [1].
                        double[][] tempa = new double[2][];
                        tempa[0] = timearray;
                        tempa[1] = dataarray;
                        RainGageTS[i] = tempa;

                    }
                }


                #endregion
            }
            return true;
        }

        /// <summary>
        /// First pass over a hydrograph .dat file: counts header lines and subbasins and finds the
        /// shortest time step and last time, which size the arrays for the second pass in
        /// buttonGenerateRof_Click.
        /// </summary>
        private bool ReadDatFile0(string filePath, string fileName, out string sMessages)
        {
            sMessages = "";
            // Kept across lines so the gap from the previous point of the same subbasin can be
            // measured.
            float previousTime = 0;
            using (StreamReader dr = new StreamReader(Path.Combine(filePath, fileName)))
            {
                string next;
                // Space, tab and comma all separate fields, and RemoveEmptyEntries collapses runs
                // of them.
                char[] delim = { ' ', '\t', ',' };
                int lineCount = 0;
                int pointCount = 0;
                int _lNum = 1; //1=expect header, 2=expect subcatchment name, 3=expect time series
                float maxTime = 0;
                float minDelta = float.MaxValue;
                // Counts name lines, so a file read twice in a session starts again from zero.
                _nSubs = 0;
                while (dr.Peek() >= 0)
                {
                    next = dr.ReadLine().Trim();
                    if (next.Length > 0)
                    {
                        string[] tokens = next.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                        // _lNum is never changed from 1, so this test only looks at the token
                        // count.
                        if (_lNum == 1 && tokens.Length > 2) //could be these are start lines
                        {
                            // Lines with more than two tokens are taken as header lines only
                            // before the first subbasin name; after that they end the read with a
                            // parse message.
                            if (_nSubs > 0)
                            {
                                sMessages = "Line not parsed: " + next; //unexpected line in the middle of the file
                                return false;
                            }
                            // Header lines are counted for the summary only; their contents are
                            // not kept.
                            lineCount++;
                        }
                        else if (tokens.Length == 1)
                        {
                            //this is a subbasin ID
                            _nSubs++;
                            // Reset so the first point of the next subbasin is not compared with
                            // the last point of the previous one.
                            pointCount = 0;
                        }
                        else if (tokens.Length == 2)
                        {
                            float t, fld;
                            // A two-field line that does not parse as numbers is skipped without a
                            // message and does not count as a point.
                            if (float.TryParse(tokens[0], out t) && float.TryParse(tokens[1], out fld))
                            {
                                if (t > maxTime)
                                    maxTime = t;
                                // previousTime makes minDelta the smallest step
                                // between consecutive points of the same subbasin; pointCount
                                // resets at each name line so the gap across two subbasins is
                                // never counted.
                                if (pointCount > 0 && t - previousTime < minDelta)
                                    minDelta = t - previousTime;
                                pointCount++;
                                previousTime = t;
                            }
                        }
                        else
                        {
                            sMessages = "Line not parsed: " + next; //unexpected line in the middle of the file
                            return false;
                        }
                    }
                }
                sMessages = "Number of header lines= " + lineCount.ToString() + "\r\n" +
                            "Number of subbasins= " + _nSubs.ToString() + "\r\n" +
                            "Maximum Time= " + maxTime.ToString() + "\r\n" +
                            "Minimum Delta Time= " + minDelta.ToString() + "\r\n";
                // The generation code passes this step times 60 to the .rof writer, so .dat times
                // are treated as minutes.
                _Ots = minDelta;
                // _nOts is the slot count for every subbasin: maxTime 1440 with minDelta 5 gives
                // 288 slots. minDelta stays float.MaxValue when no subbasin has two points, which
                // drives _nOts toward zero.
                _nOts = (int)Math.Round(maxTime / minDelta);
            }
            return true;
        }

        private void checkBox_TC_CheckedChanged(object sender, EventArgs e)
        {
            // Checked means "use the .inp values": the box is disabled and shows the range;
            // cleared means a uniform value, and the box shows the current default with no
            // decimals.
            textBox_TC.Enabled = !checkBox_TC.Checked;
            if (textBox_TC.Enabled)
                textBox_TC.Text = _defaultTC.ToString("F0");
            else
                textBox_TC.Text = "[ " + _minTC.ToString() + ", " + _maxTC.ToString() + " ]";
        }

        private void checkBox_CN_CheckedChanged(object sender, EventArgs e)
        {
            // Writing the range text raises textBox_CN_TextChanged, but that handler parses only
            // when the box is cleared, so the range text is never parsed.
            textBox_CN.Enabled = !checkBox_CN.Checked;
            if (textBox_CN.Enabled)
                textBox_CN.Text = _defaultCN.ToString("F0");
            else
                textBox_CN.Text = "[ " + _minCN.ToString() + ", " + _maxCN.ToString() + " ]";
        }

        private void checkBox_IA_CheckedChanged(object sender, EventArgs e)
        {
            textBox_IA.Enabled = !checkBox_IA.Checked;
            // One decimal is shown, matching the default 0.2.
            if (textBox_IA.Enabled)
                textBox_IA.Text = _defaultIACoeff.ToString("F1");
            else
                textBox_IA.Text = "[ " + _minIACoeff.ToString() + ", " + _maxIACoeff.ToString() + " ]";
        }
        private void checkBox_PT_CheckedChanged(object sender, EventArgs e)
        {
            textBox_PT.Enabled = !checkBox_PT.Checked;
            // Default is written with no format, so a total such as 8.5 appears as typed.
            if (textBox_PT.Enabled)
                textBox_PT.Text = _defaultTP.ToString();
            else
                textBox_PT.Text = "[ " + _minTP.ToString() + ", " + _maxTP.ToString() + " ]";
        }
        private void checkBox_PF_CheckedChanged(object sender, EventArgs e)
        {
            textBox_PF.Enabled = !checkBox_PF.Checked;
            // The int default is formatted with "F0", for example 256 appears as "256".
            if (textBox_PF.Enabled)
                textBox_PF.Text = _defaultPRF.ToString("F0");
            else
                textBox_PF.Text = "[ " + _minPRF.ToString() + ", " + _maxPRF.ToString() + " ]";
        }

        private void buttonGenerateRof_Click(object sender, EventArgs e)
        {
            // Reset here, so an Escape pressed before the click does not stop this run.
            _okESCpressed = false;
            // Generation needs either an .inp with rainfall or a .dat file; a loaded .dat skips
            // the rainfall check.
            if ((!ok_Inp || !ok_RF) && !ok_Dat)
            {
                MessageBox.Show("Please enter both a valid .inp file and select and rainfall data set or a valid .dat file");
            }
            else
            {
                // The .rof file is written next to the input file with the same base name, so an
                // existing one is checked before overwriting.
                if (File.Exists(Path.Combine(comboBox_PathInp.Text, Path.GetFileNameWithoutExtension(textBox_NameInp.Text) + ".rof")))
                    if (MessageBox.Show("Runoff file exists. Would you like to Overwrite?", "Overwrite?",
                         MessageBoxButtons.YesNo) == DialogResult.No)
                        return;
                // Tabs are disabled during the run and turned back on at the end or when Escape
                // aborts it.
                tabControl1.Enabled = false;
                _logfile.WriteLine("Options:");
                _logfile.WriteLine("Output Time Step: " + textBox_OutTS.Text + " minutes.");
                if (checkBoxDat.Checked)
                    _logfile.WriteLine("Generate text (*.dat) version of the rof file values");
                if (checkBoxReport.Checked)
                    _logfile.WriteLine("Generate detailed calculation report by subbasins");
                // A checked box means the per-subcatchment .inp value is used, so the log shows
                // ".inp"; a cleared box logs "Uniform".
                _logfile.WriteLine((checkBox_TC.Checked ? ".inp " : "Uniform ") + "Time of Concentration");
                _logfile.WriteLine((checkBox_CN.Checked ? ".inp " : "Uniform ") + "Curve Number");
                _logfile.WriteLine((checkBox_IA.Checked ? ".inp " : "Uniform ") + "Initial Abstration Coeff");
                _logfile.WriteLine((checkBox_PF.Checked ? ".inp " : "Uniform ") + "Peak Rate Factor");
                _logfile.WriteLine((checkBox_PT.Checked ? ".inp " : "Uniform ") + "Total Precipitation");

                // the Main Event:
                double[][] Rof = new double[_nSubs][];
                // The .dat route rereads the file and places values in the slots sized by
                // ReadDatFile0, without using the rain or parameter settings.
                if (ok_Dat)
                {
                    double[] tmp = new double[_nOts];
                    SubNames = new string[_nSubs];
                    // Combo text is the selected folder, joined with the name box to rebuild the
                    // full path chosen at load time.
                    using (StreamReader dr = new StreamReader(Path.Combine(comboBox_PathInp.Text, textBox_NameInp.Text)))
                    {
                        string next;
                        char[] delim = { ' ', '\t', ',' };
                        int lineCount = 0;
                        int _lNum = 1; //1=expect header, 2=expect subcatchment name, 3=expect time series

                        // -1 means no name line seen yet; each later name line stores the finished
                        // array of the subbasin before it.
                        int nSubs = -1;
                        while (dr.Peek() >= 0)
                        {
                            if (_okESCpressed)
                            {
                                _logfile.WriteLine("Process aborted by user");
                                toolStripStatusLabel1.Text = "Process aborted by user";
                                tabControl1.Enabled = true;
                                return;
                            }
                            next = dr.ReadLine().Trim();
                            if (next.Length > 0)
                            {
                                string[] tokens = next.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                                // Unlike the first pass, three-field lines after a subbasin name
                                // are counted and skipped here rather than ending the read.
                                if (_lNum == 1 && tokens.Length > 2) //could be these are start lines
                                {
                                    lineCount++;
                                }
                                else if (tokens.Length == 1)
                                {
                                    if (nSubs != -1)
                                    {
                                        // The filled slots go into the previous subbasin's row and
                                        // a zeroed array starts for the next one.
                                        Rof[nSubs] = tmp.ToArray();
                                        tmp = new double[_nOts];
                                    }
                                    nSubs++;
                                    SubNames[nSubs] = tokens[0];
                                }
                                else if (tokens.Length == 2)
                                {
                                    float t, fld;
                                    if (float.TryParse(tokens[0], out t) && float.TryParse(tokens[1], out fld) && t > 0)
                                    {
                                        // A .dat time t lands in slot t/_Ots - 1, so the first
                                        // sample at t = _Ots fills slot 0; with _Ots = 5 and t =
                                        // 15 the value goes to slot 2. A sample at time 0 has no
                                        // slot. This relies on _Ots and _nOts set by ReadDatFile0
                                        // from the same file.
                                        tmp[(int)(t / _Ots - 1)] = fld;
                                    }
                                }
                            }
                        }
                        // The last subbasin has no following name line, so its array is stored
                        // after the loop.
                        Rof[nSubs] = tmp.ToArray();
                        tmp = new double[_nOts];
                    }
                }
                else
                {
                    // Fills SubNames, _FlowUnits, _FlowConversion and the gage curves as well as
                    // the per-subcatchment arrays used below.
                    bool ok = ExtractInpData(out double[] SubTC, out double[] SubCN,
                        out double[] SubIACoeff, out double[] SubTP, out double[] SubArea,
                        out int[] SubPRF, out int[] SubRain, out double[][][] RainGageTS);
                    // Reset so the Math.Max below takes the first runoff length as it is.
                    _nOts = int.MinValue;

                    // Step is typed in minutes and passed to Runoff_CN_UH as the output step; the
                    // writer later gets it in seconds.
                    _Ots = Convert.ToDouble(textBox_OutTS.Text);
                    toolStripStatusLabel1.Text = "Calculating Runoff.";
                    toolStripProgressBar1.Value = 0;
                    // One extra slot leaves room for the final step after the loop.
                    toolStripProgressBar1.Maximum = _nSubs + 1;
                    Runoff_CN_UH RC;
                    string st = "";
                    // Clock time at the start feeds the remaining-time estimate shown after the
                    // first subcatchment.
                    DateTime Calc_StartTime = DateTime.Now;
                    if (!_currentRegistration.OkFullFunctionality)
                    {
                        this._logfile.WriteLine("Trial Version Detected.");
                        this._logfile.WriteLine("Will calculate runoff for first subcatchment and fill remaining subcatchment values with zeroes.");
                    }

                    // Escape is checked before each subcatchment, so an abort keeps no partial
                    // output; nothing is written.
                    for (int s = 0; s < _nSubs; s++)
                    {
                        if (_okESCpressed)
                        {
                            _logfile.WriteLine("Process aborted by user");
                            toolStripStatusLabel1.Text = "Process aborted by user";
                            tabControl1.Enabled = true;
                            return;
                        }
                        // Without full functionality only subcatchment 0 is computed; every later
                        // one gets a zero array, and the .dat output then writes only the first
                        // name.
                        if (_currentRegistration.OkFullFunctionality || s < 1)
                        {
                            if (_RainSource == 2)
                            {
                                // A rain-gage source picks each subcatchment's own curve through
                                // SubRain, the gage index built in ExtractInpData.
                                _RainTime = RainGageTS[SubRain[s]][0];
                                _RainFall = RainGageTS[SubRain[s]][1];
                            }
                            // For a normalized rainfall curve the depth is scaled to the
                            // subcatchment total, divided by 25.4 in SI units so the curve is in
                            // inches; the IA coefficient is a ratio and stays as it is.
                            RC = new Runoff_CN_UH(_RainTime,
                                         rainNorm ? Math1D.MultFactor(_RainFall, (checkBox_PT.Checked ? SubTP[s] : _defaultTP) / (_FlowUnits <=2 ? 1 : 25.4)) : _RainFall,
                                         checkBox_CN.Checked ? SubCN[s] : _defaultCN,
                                         checkBox_IA.Checked ? SubIACoeff[s] : _defaultIACoeff,
                                         false,
                                         checkBox_PF.Checked ? SubPRF[s] : _defaultPRF,
                                         0,
                                         checkBox_TC.Checked ? SubTC[s] : _defaultTC,
                                         SubArea[s],
                                         _Ots);
                            // Runoff from the unit hydrograph is turned into the model flow units
                            // by _FlowConversion, which is 1 for CFS and the factor from
                            // FlowUnitConv for the others.
                            Rof[s] = Math1D.MultFactor(RC.GetRunoffRate(), _FlowConversion);
                            // _nOts starts at int.MinValue and grows to the longest runoff series,
                            // so subcatchments skipped later get zero arrays of that length.
                            _nOts = Math.Max(RC.GetRunoffTimeSteps().Length, _nOts);
                            // Reports are written per subcatchment and the progress bar is reset
                            // to s, which the step after this block raises by one.
                            if (checkBoxReport.Checked)
                            {
                                RC.Report(_logfile, SubNames[s]);
                                toolStripProgressBar1.Maximum = _nSubs + 1;
                                toolStripProgressBar1.Value = s;
                                Application.DoEvents();
                            }
                        }
                        else
                        {
                            // _nOts at this point is the longest runoff length computed so far;
                            // without full functionality that is the length of subcatchment 0.
                            Rof[s] = new double[_nOts];
                        }

                        toolStripProgressBar1.Value++;
                        // Status shows a count from 1, for example "Calculating Runoff 3/10".
                        st = "Calculating Runoff " + (s + 1).ToString("0") + "/" + _nSubs.ToString("0");
                        if (s > 0)
                            st += ". Remaining " + Math0D.GetRemainingTime(s, _nSubs, Calc_StartTime);
                        st += "...";

                        toolStripStatusLabel1.Text = st;
                        Application.DoEvents();
                    }
                    toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                    toolStripStatusLabel1.Text = "Writing Runoff File...";
                    Application.DoEvents();
                }
                // Only the .inp path passes its pollutant count to SWMM5ROF; for a .dat input there
                // is no _inpfile and 0 is passed.
                int save_size = ok_Dat ? 0 : _inpfile.TokensRow[_inpfile.get_ktokens("[POLLUTANTS]")];
                // The .rof is named after the input file's base name in the same folder, the one
                // the overwrite check tested.
                SWMM5ROF Rf = new SWMM5ROF(Path.Combine(comboBox_PathInp.Text,
                    Path.GetFileNameWithoutExtension(textBox_NameInp.Text) + ".rof"), _nSubs, save_size, this._FlowUnits, _nOts);
                // _Ots is in minutes here; the rof writer receives seconds, for example 10 minutes
                // becomes 600.
                Rf.Write(_Ots * 60, Rof, toolStripStatusLabel1, toolStripProgressBar1);
                Rf = null;

                toolStripStatusLabel1.Text = "Runoff Written Successfully.";
                Application.DoEvents();
                if (checkBoxDat.Checked)
                {
                    toolStripStatusLabel1.Text = "Writing .dat File.";
                    Application.DoEvents();
                    // The text hydrograph uses the input base name with "_hydrog.dat" in the same
                    // folder.
                    SWMM5HydrogDat Hdat = new SWMM5HydrogDat(Path.Combine(comboBox_PathInp.Text,
                        Path.GetFileNameWithoutExtension(textBox_NameInp.Text) + "_hydrog.dat"));
                    // _Ots is passed in minutes here, not converted to seconds as for the .rof
                    // writer; FlowUnitAbrv is set only by ExtractInpData, so a .dat run uses
                    // whatever an earlier .inp run left.
                    Hdat.Write(_Ots, _currentRegistration.OkFullFunctionality ? SubNames : new string[] { SubNames[0] }, Rof, FlowUnitAbrv);
                    toolStripStatusLabel1.Text = ".dat File Written Successfully.";
                    Application.DoEvents();
                }

                // Counted only after both outputs are written; FormGenerate_Rof_FormClosing
                // records the total.
                _UT.nExecutions++;
                tabControl1.Enabled = true;
            }
        }

        private void buttonRainFile_Click(object sender, EventArgs e)
        {
            // Same guard and folder order as button_FileInp_Click, applied to the rainfall path
            // combo.
            _okChanging = true;
            if (comboBoxRainFile.SelectedIndex >= 0 && comboBoxRainFile.Items.Count > 0)
            {
                openFileDialog_RainFile.InitialDirectory = comboBoxRainFile.Items[comboBoxRainFile.SelectedIndex].ToString();
            }
            else if (_currentRegistration.FilePath[3] != null)
            {
                openFileDialog_RainFile.InitialDirectory = _currentRegistration.FilePath[3];
            }
            else if (_currentRegistration.FilePath[2] != null)
            {
                openFileDialog_RainFile.InitialDirectory = _currentRegistration.FilePath[2];
            }
            openFileDialog_RainFile.FileName = textBoxRainFile.Text.Length > 0 ? textBoxRainFile.Text : "*.csv;*.rfd";
            toolStripStatusLabel1.Text = "Opening Rainfall data file ...";
            openFileDialog_RainFile.DefaultExt = "*.csv;*.rfd";
            if (openFileDialog_RainFile.ShowDialog() == DialogResult.Cancel)
            {
                toolStripStatusLabel1.Text = "...";
            }
            else
            {
                // The whole form is disabled while the file is read, since loading can show
                // message boxes.
                Enabled = false;
                bool ok = false;
                // Extension test is case-sensitive, so only lower-case ".csv" and ".rfd" set a
                // source; anything else shows the message and leaves _RainSource unchanged.
                if (Path.GetExtension(openFileDialog_RainFile.FileName).Equals(".csv"))
                { _RainSource = 4; ok = true; }
                else if (Path.GetExtension(openFileDialog_RainFile.FileName).Equals(".rfd"))
                { _RainSource = 3; ok = true; }
                if (ok)
                {
                    // Cleared first so a failed read leaves it false and Generate refuses to run;
                    // loadRainTimeSeries sets it true only when the read succeeds.
                    ok_RF = false;
                    textBoxRainFile.Text = Path.GetFileName(openFileDialog_RainFile.FileName);
                    string filePath = Path.GetDirectoryName(openFileDialog_RainFile.FileName);
                    _currentRegistration.FilePath[0] = filePath;
                    updateComboBoxPaths(filePath);
                    comboBoxRainFile.SelectedIndex = 0;
                    // If no input file has been loaded yet, the log opens beside the rainfall file
                    // instead.
                    if (!_logfile.IsOpen())
                        _logfile.Open(filePath, textBoxRainFile.Text, "Log file created by GenerateRof.exe");
                    _logfile.WriteLine("Opening Rainfall Data File...");
                    _logfile.WriteLine("File name: " + textBoxRainFile.Text);
                    _logfile.WriteLine("File path: " + filePath);
                    loadRainTimeSeries();

                    toolStripStatusLabel1.Text = ok_RF ? "Rainfall data read." : "...";
                    toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                }
                else
                    MessageBox.Show("Please select a .csv or .rfd File");
                Enabled = true;
            }
            _okChanging = false;
        }

        private void comboBoxExisting_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indices 0, 1 and 2 map straight to the built-in curves and the gage option; typing
            // into the combo gives -1, which marks the rainfall as not loaded.
            _RainSource = comboBoxExisting.SelectedIndex;
            if (_RainSource >= 0)
                loadRainTimeSeries();
            else
                ok_RF = false;
            // When the gage option fails, loadRainTimeSeries sets index 0, which re-enters this
            // handler and loads the first curve before this status line runs.
            if (RainPageActive)
            {
                toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                toolStripStatusLabel1.Text = "Timeseries loaded";
            }
        }

        private void radioButtonExisting_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonExisting.Checked)
            {
                groupBoxExisting.Enabled = true;
                groupBoxFile.Enabled = false;
                // Reruns the combo handler because picking a file may have set _RainSource to 3 or
                // 4; this puts the selected built-in or gage curve back.
                comboBoxExisting_SelectedIndexChanged(sender, e);
            }
            else
            {
                groupBoxExisting.Enabled = false;
                labelTSType.Visible = false;
                groupBoxFile.Enabled = true;
            }
        }

        private void radioButtonFile_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonFile.Checked)
            {
                // Switching to the file option loads nothing; the previous curve and _RainSource
                // stay until a file is picked.
                groupBoxExisting.Enabled = false;
                labelTSType.Visible = false;
                groupBoxFile.Enabled = true;
            }
            else
            {
                groupBoxExisting.Enabled = true;
                groupBoxFile.Enabled = false;
            }
        }

        /// <summary>
        /// Running sum of volumes; the first entry stays 0, so source[0] is never added. For {0,
        /// 0.2, 0.3} the result is {0, 0.2, 0.5}.
        /// </summary>
        private double[] Vol2Cumulative(double[] source, out double totV)
        {
            totV = 0;
            var I = new double[source.Length];
            for (int i = 1; i < I.Length; i++)
            {
                I[i] = I[i - 1] + source[i];
            }
            // Last running sum is the total volume, returned both as totV and as the final array
            // element.
            totV = I[I.Length - 1];
            return I;
        }

        /// <summary>
        /// Running sum of intensity times step in hours; times are minutes. Rows {0 min, 1.2 in/hr}
        /// and {30 min, 1.2} give {0, 0.6}. The first intensity is never used.
        /// </summary>
        private double[] Intensity2Cumulative(double[] source, double[] time, out double totV)
        {
            totV = 0;
            var I = new double[source.Length];
            for (int i = 1; i < I.Length; i++)
            {
                // Times are minutes, so dividing by 60 gives hours for an intensity per hour: a
                // 30-minute gap at 1.2 adds 1.2 × 0.5 = 0.6.
                double deltaT = (time[i] - time[i - 1]) / 60;
                I[i] = I[i - 1] + source[i] * deltaT;
            }
            totV = I[I.Length - 1];
            return I;
        }

        /// <summary>
        /// Loads the rainfall curve for _RainSource: 0 and 1 are built-in normalized curves, 2 uses
        /// the .inp gage series, 3 an ICPR .rfd file, 4 a CSV. A curve whose final value is not 1
        /// is scaled to 1 and its total is placed in the Total Precipitation box.
        /// </summary>
        private void loadRainTimeSeries()
        {
            labelTSType.Visible = false;
            labelFileType.Visible = false;
            // For file sources maxRain ends as the last value read, and the shared check at the
            // end compares it with 1 to decide on rescaling.
            double totRain = 0;
            double maxRain = 0;
            bool ok_incrInOrder = true;
            if (_RainSource == 0)  // Default SCSFLM
            {
                // Built-in curves are treated as normalized, so totRain and maxRain are 1 and the
                // rescale at the end is skipped.
                Runoff_CN_UH.SCSFLM(1, out _RainTime, out _RainFall);
                totRain = 1;
                maxRain = 1;
                rainNorm = true;
                ok_RF = true;
                labelTSType.Text = "Normalized Cumulative Time Series";
                labelTSType.Visible = true;
            }
            else if (_RainSource == 1)  // Default SWFWMD_5day
            {
                Runoff_CN_UH.SWFWMD5D(1, out _RainTime, out _RainFall);
                totRain = 1;
                maxRain = 1;
                rainNorm = true;
                ok_RF = true;
                labelTSType.Text = "Normalized Cumulative Time Series";
                labelTSType.Visible = true;
            }
            else if (_RainSource == 2) //raingage
            {
                // The gage option needs at least one gage with a TIMESERIES source from the last
                // .inp read; otherwise the selection falls back to the first built-in curve.
                if (!ok_R3)
                {
                    MessageBox.Show("Only Raingages with a Timeseries source can be used.\r\nSwapping to Default RainFall data.");
                    textBoxRainFile.Text = "";
                    toolStripStatusLabel1.Text = "...";
                    comboBoxExisting.SelectedIndex = 0;
                    return;
                }
                rainNorm = true;
                // No curve is loaded here; generation picks each subcatchment's gage arrays, which
                // ExtractInpData scales to end at 1.
                ok_incrInOrder = true; //set by inp
                ok_RF = true;
                maxRain = 1;
            }
            else if (_RainSource == 3)  // Custom RFD
            {
                // Declared outside the try so the catch can close a reader that was opened before
                // the failure.
                StreamReader reader = null;
                try
                {
                    string line = "";
                    string[] tokens;
                    List<double> rainfall = new List<double>();
                    List<double> rainfallTime = new List<double>();
                    bool ok_pc = true;

                    totRain = 0;

                    double old_rain = 0;
                    reader = new StreamReader(Path.Combine(comboBoxRainFile.Text,
                      textBoxRainFile.Text));

                    // The second line gives the unit and the step in its first and third
                    // space-separated tokens; the other header lines are skipped.
                    reader.ReadLine();
                    line = reader.ReadLine();
                    tokens = line.Split(' ');
                    // Values are kept as inches when this token is "IN"; otherwise they are
                    // divided by 25.4 unless the data line is marked PC.
                    bool ok_in = tokens[0].Equals("IN");
                    int deltaT = Convert.ToInt32(tokens[2]);
                    // Starting at 1 places the first value one step in: with a step of 15 the
                    // times are 15, 30, 45 and so on.
                    int curIteration = 1;
                    // Together with the two lines above, five header lines are passed over before
                    // the data.
                    reader.ReadLine();
                    reader.ReadLine();
                    reader.ReadLine();

                    while ((line = reader.ReadLine()) != null)
                    {
                        // Single spaces split the line, so runs of spaces give empty tokens that
                        // the check below skips; token 0 is a tag and values start at index 1.
                        tokens = line.Split(' ');
                        // The PC flag is taken from the first data line while the total is still
                        // zero.
                        if (totRain == 0)
                            ok_pc = tokens[0].Equals("PC");
                        for (int i = 1; i < tokens.Length; i++)
                        {
                            if (!tokens[i].Trim().Equals(""))
                            {
                                rainfallTime.Add(curIteration * deltaT);
                                curIteration++;
                                maxRain = Convert.ToDouble(tokens[i].Trim());
                                // Depths in neither inches nor PC form are turned into inches.
                                if (!ok_in && !ok_pc)
                                    maxRain /= 25.4;
                                rainfall.Add(maxRain);
                                // Once a value falls below the one before it the flag stays false
                                // for the rest of the file.
                                if (ok_incrInOrder)
                                    ok_incrInOrder = (old_rain <= maxRain);
                                old_rain = maxRain;
                                totRain += maxRain;
                            }
                        }
                    }
                    reader.Close();
                    _RainTime = rainfallTime.ToArray();
                    _RainFall = rainfall.ToArray();
                    // The arrays have already been replaced when this rejection returns, and ok_RF
                    // keeps the value it had before the read.
                    if (!ok_incrInOrder)
                    {
                        MessageBox.Show("Invalid cumulative time series.\r\nTime Series is not monotonically increasing", "Rainfall Data Conflict");
                        toolStripStatusLabel1.Text = "...";
                        textBoxRainFile.Text = "";
                        return;
                    }
                    // The last cumulative value is the total, so it replaces the running sum.
                    totRain = maxRain;
                    labelFileType.Text = "Cumulative Time Series";
                    // Exact comparison, so only a series ending at exactly 1 is labeled
                    // normalized.
                    if (maxRain == 1)
                    {

                        rainNorm = true;
                        labelFileType.Text = "Normalized " + labelFileType.Text;

                    }
                    else
                    {
                        labelFileType.Text = "Non-normalized " + labelFileType.Text;
                    }
                    ok_RF = true;
                    labelFileType.Visible = true;
                }
                catch (Exception)
                {
                    reader?.Close();
                    MessageBox.Show("Please enter a valid ICPR .rfd file.");
                    textBoxRainFile.Text = "";
                    toolStripStatusLabel1.Text = "...";
                    return;
                }
            }
            else if (_RainSource == 4)  // Custom CSV
            {
                string line = "";
                // Reader is opened once to test the first line and again below to read every line
                // as data.
                StreamReader reader = new StreamReader(Path.Combine(comboBoxRainFile.Text,
                      textBoxRainFile.Text));
                List<double> rainfallTime = new List<double>();
                List<double> rainfall = new List<double>();

                totRain = 0;

                // Starting at -1 lets a first value of 0 pass the order test.
                double old_rain = -1;
                string[] tokens;
                bool incrInOrder;
                // The first line is read only to confirm the second column is numeric, so a header
                // row is rejected before the full read.
                if ((line = reader.ReadLine()) != null)
                {
                    try
                    {
                        // A first line without a comma has no second field and is reported as a
                        // header too.
                        tokens = line.Split(new char[] { ',' });
                        maxRain = Convert.ToDouble(tokens[1].Trim());
                    }
                    catch (Exception)
                    {
                        reader.Close();
                        MessageBox.Show("Error Reading Csv. Your data has a header");
                        toolStripStatusLabel1.Text = "...";
                        textBoxRainFile.Text = "";
                        return;
                    }
                }

                reader.Close();

                reader = new StreamReader(Path.Combine(comboBoxRainFile.Text,
                      textBoxRainFile.Text));
                while ((line = reader.ReadLine()) != null)
                {
                    tokens = line.Split(new char[] { ',' });
                    try
                    {
                        incrInOrder = true;
                        // Rows with both fields blank are skipped.
                        if (tokens[0].Trim().Equals("") && tokens[1].Trim().Equals(""))
                        {
                            // The flag is reused here to mean "take this row", not order.
                            incrInOrder = false;
                        }
                        if (incrInOrder)
                        {
                            string temp = "";
                            temp = tokens[0];
                            try
                            {
                                // Times are kept as written, in minutes; only the rainfall column
                                // is tested for order.
                                rainfallTime.Add(Convert.ToDouble(temp));
                            }
                            catch (Exception)
                            {
                                reader.Close();
                                MessageBox.Show("Error Reading Csv. Incorrect Format for Time.\r\nTime should be in minutes.");
                                toolStripStatusLabel1.Text = "...";
                                textBoxRainFile.Text = "";
                                return;
                            }
                            try
                            {
                                maxRain = Convert.ToDouble(tokens[1].Trim());
                            }
                            catch (Exception)
                            {
                                reader.Close();
                                MessageBox.Show("Error Reading Csv. Incorrect Format for Rainfall");
                                toolStripStatusLabel1.Text = "...";
                                textBoxRainFile.Text = "";
                                return;
                            }
                            if (ok_incrInOrder)
                                ok_incrInOrder = (old_rain <= maxRain);
                            old_rain = maxRain;
                            // Running sum is only a placeholder; it is replaced by the final value
                            // after the read.
                            totRain += maxRain;
                            rainfall.Add(maxRain);
                        }
                    }
                    catch (Exception)
                    {
                        reader.Close();
                        MessageBox.Show("Error Reading Csv. Incorrect Format for Data");
                        toolStripStatusLabel1.Text = "...";
                        textBoxRainFile.Text = "";
                        return;
                    }
                }
                reader.Close();
                _RainTime = rainfallTime.ToArray();
                _RainFall = rainfall.ToArray();
                if (!ok_incrInOrder)
                {
                    MessageBox.Show("Invalid cumulative time series.\r\nTime Series is not monotonically increasing", "Rainfall Data Conflict");
                    toolStripStatusLabel1.Text = "...";
                    textBoxRainFile.Text = "";
                    return;
                }
                totRain = maxRain;
                labelFileType.Text = "Cumulative Time Series";

                ok_RF = true;
                labelFileType.Visible = true;
                // Tests the last stored value, the same number as maxRain after a full read.
                if (_RainFall[_RainFall.Length - 1] == 1)
                {
                    rainNorm = true;
                    labelFileType.Text = "Normalized " + labelFileType.Text;

                }
                else
                {
                    labelFileType.Text = "Non-normalized " + labelFileType.Text;
                }
            }
            // Non-normalized curves: the final value becomes the default total precipitation and
            // the curve is divided by it, for example ending at 8.5 makes the total 8.5.
            if (maxRain != 1)
            {
                // The final value is the total: a curve {0, 2, 8.5} sets the default total to 8.5
                // and becomes {0, 0.235, 1} after the scaling below.
                _defaultTP = totRain;
                MessageBox.Show("Cumulative time series is not normalized.\r\nTotal rainfall will be set in the paratmeter tab.", "Total Precipitation Conflict");
                // Clearing the box raises checkBox_PT_CheckedChanged, which writes the default
                // into the box; the next line then rewrites it with three decimals, and
                // TextChanged parses "8.500" back into _defaultTP.
                checkBox_PT.Checked = false;
                textBox_PT.Text = _defaultTP.ToString("F3");
                _RainFall = Math1D.MultFactor(_RainFall, 1 / totRain);
                rainNorm = true;
            }


            // Reached only by branches that did not return early, so a rejected file leaves ok_RF
            // as it was.
            ok_RF = true;
        }
        private void comboBoxInpTS_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads whatever _RainSource currently selects and reports success without testing
            // ok_RF.
            loadRainTimeSeries();
            toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
            toolStripStatusLabel1.Text = "Rainfall data read.";
        }

        private void textBox_TC_TextChanged(object sender, EventArgs e)
        {
            // Parsing is skipped while the box shows the "[ min, max ]" range, which would not
            // parse as a number.
            if (!checkBox_TC.Checked)
                UserTextBoxParse(textBox_TC, _defaultTC, out _defaultTC);
        }

        private void textBox_CN_TextChanged(object sender, EventArgs e)
        {
            if (!checkBox_CN.Checked)
                UserTextBoxParse(textBox_CN, _defaultCN, out _defaultCN);
        }

        private void textBox_IA_TextChanged(object sender, EventArgs e)
        {
            if (!checkBox_IA.Checked)
                UserTextBoxParse(textBox_IA, _defaultIACoeff, out _defaultIACoeff);
        }
        private void textBox_PF_TextChanged(object sender, EventArgs e)
        {
            // Int overload is used, so "256.5" is rejected with the number message and the box is
            // set back to the previous value.
            if (!checkBox_PF.Checked)
                UserTextBoxParse(textBox_PF, _defaultPRF, out _defaultPRF);
        }

        private void textBox_PT_TextChanged(object sender, EventArgs e)
        {
            if (!checkBox_PT.Checked)
                UserTextBoxParse(textBox_PT, _defaultTP, out _defaultTP);
        }

        /// <summary>
        /// Keeps the previous value when the text fails to parse and puts it back in the box; the
        /// retyped text fires TextChanged again but then parses.
        /// </summary>
        private void UserTextBoxParse(TextBox input, double original, out double defaultval)
        {
            // Previous value is assigned first, so a failed parse leaves the field unchanged when
            // it is passed as the out argument.
            defaultval = original;
            try
            {
                defaultval = Convert.ToDouble(input.Text);
            }
            catch (FormatException)
            {
                MessageBox.Show("Please enter a number");
                input.Text = defaultval.ToString();
            }
            catch (OverflowException)
            {
                MessageBox.Show("Please enter a valid number. The number you enter exceeds either the Max Value or Min Value");
                input.Text = defaultval.ToString();
            }
        }

        private void UserTextBoxParse(TextBox input, int original, out int defaultval)
        {
            defaultval = original;
            try
            {
                defaultval = Convert.ToInt32(input.Text);
            }
            catch (FormatException)
            {
                MessageBox.Show("Please enter a number");
                input.Text = defaultval.ToString("F0");
            }
            catch (OverflowException)
            {
                MessageBox.Show("Please enter a valid number. The number you enter exceeds either the Max Value or Min Value");
                input.Text = defaultval.ToString("F0");
            }
        }

        /// <summary>
        /// The handler runs only on a user change; code that refills the list sets _okChanging
        /// first.
        /// </summary>
        private void comboBox_PathInp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A user choice of another folder clears the name and opens the input dialog started
            // in that folder, since the dialog uses the selected entry as its start folder.
            if (!_okChanging)
            {
                textBox_NameInp.Text = "";
                button_FileInp_Click(null, null);
            }
        }

        private void comboBoxRainFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same behavior for the rainfall path: the rainfall name is cleared and
            // buttonRainFile_Click opens at the chosen folder.
            if (!_okChanging)
            {
                textBoxRainFile.Text = "";
                buttonRainFile_Click(null, null);
            }
        }

        private void checkBoxReport_CheckedChanged(object sender, EventArgs e)
        {
            // The warning about report time shows only while the report option is checked.
            labelTimeWarning.Visible = checkBoxReport.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGenerate_Rof));
            this.label_PathInp = new System.Windows.Forms.Label();
            this.textBox_NameInp = new System.Windows.Forms.TextBox();
            this.button_FileInp = new System.Windows.Forms.Button();
            this.label_NameInp = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog_InpFile = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_InpFile = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelTimeWarning = new System.Windows.Forms.Label();
            this.checkBoxReport = new System.Windows.Forms.CheckBox();
            this.checkBoxDat = new System.Windows.Forms.CheckBox();
            this.label_RofTimeStep = new System.Windows.Forms.Label();
            this.textBox_OutTS = new System.Windows.Forms.TextBox();
            this.labelTSU = new System.Windows.Forms.Label();
            this.buttonGenerateRof = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBox_PathInp = new System.Windows.Forms.ComboBox();
            this.tabPage_Parameters = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelFromInp = new System.Windows.Forms.Label();
            this.labelPTUnits = new System.Windows.Forms.Label();
            this.textBox_PT = new System.Windows.Forms.TextBox();
            this.textBox_PF = new System.Windows.Forms.TextBox();
            this.label_TCUnits = new System.Windows.Forms.Label();
            this.checkBox_TC = new System.Windows.Forms.CheckBox();
            this.textBox_IA = new System.Windows.Forms.TextBox();
            this.checkBox_CN = new System.Windows.Forms.CheckBox();
            this.textBox_CN = new System.Windows.Forms.TextBox();
            this.checkBox_IA = new System.Windows.Forms.CheckBox();
            this.textBox_TC = new System.Windows.Forms.TextBox();
            this.checkBox_PF = new System.Windows.Forms.CheckBox();
            this.labelUserValue = new System.Windows.Forms.Label();
            this.checkBox_PT = new System.Windows.Forms.CheckBox();
            this.tabPage_Rain = new System.Windows.Forms.TabPage();
            this.groupBoxRainData = new System.Windows.Forms.GroupBox();
            this.labelFileType = new System.Windows.Forms.Label();
            this.labelTSType = new System.Windows.Forms.Label();
            this.groupBoxFile = new System.Windows.Forms.GroupBox();
            this.labelRainFileName = new System.Windows.Forms.Label();
            this.buttonRainFile = new System.Windows.Forms.Button();
            this.labelRainFilePath = new System.Windows.Forms.Label();
            this.comboBoxRainFile = new System.Windows.Forms.ComboBox();
            this.textBoxRainFile = new System.Windows.Forms.TextBox();
            this.groupBoxExisting = new System.Windows.Forms.GroupBox();
            this.labelExisting = new System.Windows.Forms.Label();
            this.comboBoxExisting = new System.Windows.Forms.ComboBox();
            this.radioButtonFile = new System.Windows.Forms.RadioButton();
            this.radioButtonExisting = new System.Windows.Forms.RadioButton();
            this.openFileDialog_RainFile = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage_InpFile.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage_Parameters.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage_Rain.SuspendLayout();
            this.groupBoxRainData.SuspendLayout();
            this.groupBoxFile.SuspendLayout();
            this.groupBoxExisting.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_PathInp
            // 
            this.label_PathInp.AutoSize = true;
            this.label_PathInp.Location = new System.Drawing.Point(10, 55);
            this.label_PathInp.Name = "label_PathInp";
            this.label_PathInp.Size = new System.Drawing.Size(32, 13);
            this.label_PathInp.TabIndex = 0;
            this.label_PathInp.Text = "Path:";
            // 
            // textBox_NameInp
            // 
            this.textBox_NameInp.Location = new System.Drawing.Point(68, 19);
            this.textBox_NameInp.Name = "textBox_NameInp";
            this.textBox_NameInp.ReadOnly = true;
            this.textBox_NameInp.Size = new System.Drawing.Size(290, 20);
            this.textBox_NameInp.TabIndex = 1;
            // 
            // button_FileInp
            // 
            this.button_FileInp.Location = new System.Drawing.Point(379, 19);
            this.button_FileInp.Name = "button_FileInp";
            this.button_FileInp.Size = new System.Drawing.Size(37, 22);
            this.button_FileInp.TabIndex = 2;
            this.button_FileInp.Text = "...";
            this.button_FileInp.UseVisualStyleBackColor = true;
            this.button_FileInp.Click += new System.EventHandler(this.button_FileInp_Click);
            // 
            // label_NameInp
            // 
            this.label_NameInp.AutoSize = true;
            this.label_NameInp.Location = new System.Drawing.Point(10, 23);
            this.label_NameInp.Name = "label_NameInp";
            this.label_NameInp.Size = new System.Drawing.Size(57, 13);
            this.label_NameInp.TabIndex = 0;
            this.label_NameInp.Text = "File Name:";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(454, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // openFileDialog_InpFile
            // 
            this.openFileDialog_InpFile.DefaultExt = "*.inp";
            this.openFileDialog_InpFile.FileName = "*.inp";
            this.openFileDialog_InpFile.Filter = "SWMM5 Input files|*.inp|Runoff hydrograph dat files|*.dat|All files|*.*";
            this.openFileDialog_InpFile.Title = "Input file from SWMM5 or hydrograph.dat file";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 299);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(454, 22);
            this.statusStrip1.TabIndex = 11;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(16, 17);
            this.toolStripStatusLabel1.Text = "...";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage_InpFile);
            this.tabControl1.Controls.Add(this.tabPage_Parameters);
            this.tabControl1.Controls.Add(this.tabPage_Rain);
            this.tabControl1.Location = new System.Drawing.Point(3, 27);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(451, 260);
            this.tabControl1.TabIndex = 13;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage_InpFile
            // 
            this.tabPage_InpFile.Controls.Add(this.groupBox1);
            this.tabPage_InpFile.Controls.Add(this.buttonGenerateRof);
            this.tabPage_InpFile.Controls.Add(this.groupBox2);
            this.tabPage_InpFile.Location = new System.Drawing.Point(4, 22);
            this.tabPage_InpFile.Name = "tabPage_InpFile";
            this.tabPage_InpFile.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_InpFile.Size = new System.Drawing.Size(443, 234);
            this.tabPage_InpFile.TabIndex = 0;
            this.tabPage_InpFile.Text = "Inp File";
            this.tabPage_InpFile.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelTimeWarning);
            this.groupBox1.Controls.Add(this.checkBoxReport);
            this.groupBox1.Controls.Add(this.checkBoxDat);
            this.groupBox1.Controls.Add(this.label_RofTimeStep);
            this.groupBox1.Controls.Add(this.textBox_OutTS);
            this.groupBox1.Controls.Add(this.labelTSU);
            this.groupBox1.Location = new System.Drawing.Point(6, 99);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(320, 132);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Output options";
            // 
            // labelTimeWarning
            // 
            this.labelTimeWarning.AutoSize = true;
            this.labelTimeWarning.Location = new System.Drawing.Point(27, 106);
            this.labelTimeWarning.Name = "labelTimeWarning";
            this.labelTimeWarning.Size = new System.Drawing.Size(291, 13);
            this.labelTimeWarning.TabIndex = 10;
            this.labelTimeWarning.Text = "(Reports for multiple subcatchments may be time consuming)";
            this.labelTimeWarning.Visible = false;
            // 
            // checkBoxReport
            // 
            this.checkBoxReport.AutoSize = true;
            this.checkBoxReport.Location = new System.Drawing.Point(13, 86);
            this.checkBoxReport.Name = "checkBoxReport";
            this.checkBoxReport.Size = new System.Drawing.Size(258, 17);
            this.checkBoxReport.TabIndex = 9;
            this.checkBoxReport.Text = "Generate detailed calculation report by subbasins";
            this.checkBoxReport.UseVisualStyleBackColor = true;
            this.checkBoxReport.CheckedChanged += new System.EventHandler(this.checkBoxReport_CheckedChanged);
            // 
            // checkBoxDat
            // 
            this.checkBoxDat.AutoSize = true;
            this.checkBoxDat.Location = new System.Drawing.Point(13, 58);
            this.checkBoxDat.Name = "checkBoxDat";
            this.checkBoxDat.Size = new System.Drawing.Size(248, 17);
            this.checkBoxDat.TabIndex = 8;
            this.checkBoxDat.Text = "Generate text (*.dat) verion of the rof file values";
            this.checkBoxDat.UseVisualStyleBackColor = true;
            // 
            // label_RofTimeStep
            // 
            this.label_RofTimeStep.AutoSize = true;
            this.label_RofTimeStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label_RofTimeStep.Location = new System.Drawing.Point(10, 29);
            this.label_RofTimeStep.Name = "label_RofTimeStep";
            this.label_RofTimeStep.Size = new System.Drawing.Size(84, 13);
            this.label_RofTimeStep.TabIndex = 5;
            this.label_RofTimeStep.Text = "Output time step";
            // 
            // textBox_OutTS
            // 
            this.textBox_OutTS.Location = new System.Drawing.Point(100, 25);
            this.textBox_OutTS.Name = "textBox_OutTS";
            this.textBox_OutTS.Size = new System.Drawing.Size(46, 20);
            this.textBox_OutTS.TabIndex = 6;
            this.textBox_OutTS.Text = "10";
            this.textBox_OutTS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelTSU
            // 
            this.labelTSU.AutoSize = true;
            this.labelTSU.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.labelTSU.Location = new System.Drawing.Point(152, 29);
            this.labelTSU.Name = "labelTSU";
            this.labelTSU.Size = new System.Drawing.Size(46, 13);
            this.labelTSU.TabIndex = 7;
            this.labelTSU.Text = "minutes.";
            // 
            // buttonGenerateRof
            // 
            this.buttonGenerateRof.Enabled = false;
            this.buttonGenerateRof.Location = new System.Drawing.Point(332, 183);
            this.buttonGenerateRof.Name = "buttonGenerateRof";
            this.buttonGenerateRof.Size = new System.Drawing.Size(103, 47);
            this.buttonGenerateRof.TabIndex = 8;
            this.buttonGenerateRof.Text = "Generate Runoff (*.rof) File";
            this.buttonGenerateRof.UseVisualStyleBackColor = true;
            this.buttonGenerateRof.Click += new System.EventHandler(this.buttonGenerateRof_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox_NameInp);
            this.groupBox2.Controls.Add(this.comboBox_PathInp);
            this.groupBox2.Controls.Add(this.label_PathInp);
            this.groupBox2.Controls.Add(this.button_FileInp);
            this.groupBox2.Controls.Add(this.label_NameInp);
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(429, 87);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "SWMM5 input .inp or runoff hydrograph .dat File Selection";
            // 
            // comboBox_PathInp
            // 
            this.comboBox_PathInp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathInp.FormattingEnabled = true;
            this.comboBox_PathInp.Location = new System.Drawing.Point(43, 49);
            this.comboBox_PathInp.MaxDropDownItems = 10;
            this.comboBox_PathInp.Name = "comboBox_PathInp";
            this.comboBox_PathInp.Size = new System.Drawing.Size(373, 21);
            this.comboBox_PathInp.TabIndex = 3;
            this.comboBox_PathInp.Tag = "6";
            this.comboBox_PathInp.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathInp_SelectedIndexChanged);
            // 
            // tabPage_Parameters
            // 
            this.tabPage_Parameters.Controls.Add(this.groupBox3);
            this.tabPage_Parameters.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Parameters.Name = "tabPage_Parameters";
            this.tabPage_Parameters.Size = new System.Drawing.Size(443, 234);
            this.tabPage_Parameters.TabIndex = 2;
            this.tabPage_Parameters.Text = "Parameters";
            this.tabPage_Parameters.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labelFromInp);
            this.groupBox3.Controls.Add(this.labelPTUnits);
            this.groupBox3.Controls.Add(this.textBox_PT);
            this.groupBox3.Controls.Add(this.textBox_PF);
            this.groupBox3.Controls.Add(this.label_TCUnits);
            this.groupBox3.Controls.Add(this.checkBox_TC);
            this.groupBox3.Controls.Add(this.textBox_IA);
            this.groupBox3.Controls.Add(this.checkBox_CN);
            this.groupBox3.Controls.Add(this.textBox_CN);
            this.groupBox3.Controls.Add(this.checkBox_IA);
            this.groupBox3.Controls.Add(this.textBox_TC);
            this.groupBox3.Controls.Add(this.checkBox_PF);
            this.groupBox3.Controls.Add(this.labelUserValue);
            this.groupBox3.Controls.Add(this.checkBox_PT);
            this.groupBox3.Location = new System.Drawing.Point(5, 10);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(430, 205);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Runoff Parameters";
            // 
            // labelFromInp
            // 
            this.labelFromInp.AutoSize = true;
            this.labelFromInp.Location = new System.Drawing.Point(27, 17);
            this.labelFromInp.Name = "labelFromInp";
            this.labelFromInp.Size = new System.Drawing.Size(50, 13);
            this.labelFromInp.TabIndex = 0;
            this.labelFromInp.Text = "From .inp";
            // 
            // labelPTUnits
            // 
            this.labelPTUnits.AutoSize = true;
            this.labelPTUnits.Location = new System.Drawing.Point(343, 180);
            this.labelPTUnits.Name = "labelPTUnits";
            this.labelPTUnits.Size = new System.Drawing.Size(38, 13);
            this.labelPTUnits.TabIndex = 21;
            this.labelPTUnits.Text = "inches";
            // 
            // textBox_PT
            // 
            this.textBox_PT.Enabled = false;
            this.textBox_PT.Location = new System.Drawing.Point(222, 175);
            this.textBox_PT.Name = "textBox_PT";
            this.textBox_PT.Size = new System.Drawing.Size(100, 20);
            this.textBox_PT.TabIndex = 16;
            this.textBox_PT.Text = "10";
            this.textBox_PT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_PT.TextChanged += new System.EventHandler(this.textBox_PT_TextChanged);
            // 
            // textBox_PF
            // 
            this.textBox_PF.Enabled = false;
            this.textBox_PF.Location = new System.Drawing.Point(222, 142);
            this.textBox_PF.Name = "textBox_PF";
            this.textBox_PF.Size = new System.Drawing.Size(100, 20);
            this.textBox_PF.TabIndex = 15;
            this.textBox_PF.Text = "256";
            this.textBox_PF.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_PF.TextChanged += new System.EventHandler(this.textBox_PF_TextChanged);
            // 
            // label_TCUnits
            // 
            this.label_TCUnits.AutoSize = true;
            this.label_TCUnits.Location = new System.Drawing.Point(343, 46);
            this.label_TCUnits.Name = "label_TCUnits";
            this.label_TCUnits.Size = new System.Drawing.Size(43, 13);
            this.label_TCUnits.TabIndex = 17;
            this.label_TCUnits.Text = "minutes";
            // 
            // checkBox_TC
            // 
            this.checkBox_TC.AutoSize = true;
            this.checkBox_TC.Location = new System.Drawing.Point(44, 46);
            this.checkBox_TC.Name = "checkBox_TC";
            this.checkBox_TC.Size = new System.Drawing.Size(152, 17);
            this.checkBox_TC.TabIndex = 7;
            this.checkBox_TC.Text = "Time of Concentration (Tc)";
            this.checkBox_TC.UseVisualStyleBackColor = true;
            this.checkBox_TC.CheckedChanged += new System.EventHandler(this.checkBox_TC_CheckedChanged);
            // 
            // textBox_IA
            // 
            this.textBox_IA.Enabled = false;
            this.textBox_IA.Location = new System.Drawing.Point(222, 109);
            this.textBox_IA.Name = "textBox_IA";
            this.textBox_IA.Size = new System.Drawing.Size(100, 20);
            this.textBox_IA.TabIndex = 14;
            this.textBox_IA.Text = "0.2";
            this.textBox_IA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_IA.TextChanged += new System.EventHandler(this.textBox_IA_TextChanged);
            // 
            // checkBox_CN
            // 
            this.checkBox_CN.AutoSize = true;
            this.checkBox_CN.Location = new System.Drawing.Point(44, 79);
            this.checkBox_CN.Name = "checkBox_CN";
            this.checkBox_CN.Size = new System.Drawing.Size(118, 17);
            this.checkBox_CN.TabIndex = 8;
            this.checkBox_CN.Text = "Curve Number (CN)";
            this.checkBox_CN.UseVisualStyleBackColor = true;
            this.checkBox_CN.CheckedChanged += new System.EventHandler(this.checkBox_CN_CheckedChanged);
            // 
            // textBox_CN
            // 
            this.textBox_CN.Enabled = false;
            this.textBox_CN.Location = new System.Drawing.Point(222, 76);
            this.textBox_CN.Name = "textBox_CN";
            this.textBox_CN.Size = new System.Drawing.Size(100, 20);
            this.textBox_CN.TabIndex = 13;
            this.textBox_CN.Text = "90";
            this.textBox_CN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_CN.TextChanged += new System.EventHandler(this.textBox_CN_TextChanged);
            // 
            // checkBox_IA
            // 
            this.checkBox_IA.AutoSize = true;
            this.checkBox_IA.Location = new System.Drawing.Point(44, 112);
            this.checkBox_IA.Name = "checkBox_IA";
            this.checkBox_IA.Size = new System.Drawing.Size(178, 17);
            this.checkBox_IA.TabIndex = 9;
            this.checkBox_IA.Text = "Initial Abstraction (IA) Coefficient";
            this.checkBox_IA.UseVisualStyleBackColor = true;
            this.checkBox_IA.CheckedChanged += new System.EventHandler(this.checkBox_IA_CheckedChanged);
            // 
            // textBox_TC
            // 
            this.textBox_TC.Enabled = false;
            this.textBox_TC.Location = new System.Drawing.Point(222, 43);
            this.textBox_TC.Name = "textBox_TC";
            this.textBox_TC.Size = new System.Drawing.Size(100, 20);
            this.textBox_TC.TabIndex = 12;
            this.textBox_TC.Text = "15";
            this.textBox_TC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_TC.TextChanged += new System.EventHandler(this.textBox_TC_TextChanged);
            // 
            // checkBox_PF
            // 
            this.checkBox_PF.AutoSize = true;
            this.checkBox_PF.Location = new System.Drawing.Point(44, 145);
            this.checkBox_PF.Name = "checkBox_PF";
            this.checkBox_PF.Size = new System.Drawing.Size(140, 17);
            this.checkBox_PF.TabIndex = 10;
            this.checkBox_PF.Text = "Peak Rate Factor (PRF)";
            this.checkBox_PF.UseVisualStyleBackColor = true;
            this.checkBox_PF.CheckedChanged += new System.EventHandler(this.checkBox_PF_CheckedChanged);
            // 
            // labelUserValue
            // 
            this.labelUserValue.AutoSize = true;
            this.labelUserValue.Location = new System.Drawing.Point(233, 17);
            this.labelUserValue.Name = "labelUserValue";
            this.labelUserValue.Size = new System.Drawing.Size(73, 13);
            this.labelUserValue.TabIndex = 1;
            this.labelUserValue.Text = "Uniform Value";
            // 
            // checkBox_PT
            // 
            this.checkBox_PT.AutoSize = true;
            this.checkBox_PT.Location = new System.Drawing.Point(44, 178);
            this.checkBox_PT.Name = "checkBox_PT";
            this.checkBox_PT.Size = new System.Drawing.Size(111, 17);
            this.checkBox_PT.TabIndex = 11;
            this.checkBox_PT.Text = "Total Precipitation";
            this.checkBox_PT.UseVisualStyleBackColor = true;
            this.checkBox_PT.CheckedChanged += new System.EventHandler(this.checkBox_PT_CheckedChanged);
            // 
            // tabPage_Rain
            // 
            this.tabPage_Rain.Controls.Add(this.groupBoxRainData);
            this.tabPage_Rain.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Rain.Name = "tabPage_Rain";
            this.tabPage_Rain.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Rain.Size = new System.Drawing.Size(443, 234);
            this.tabPage_Rain.TabIndex = 1;
            this.tabPage_Rain.Text = "Rain";
            this.tabPage_Rain.UseVisualStyleBackColor = true;
            // 
            // groupBoxRainData
            // 
            this.groupBoxRainData.Controls.Add(this.labelFileType);
            this.groupBoxRainData.Controls.Add(this.labelTSType);
            this.groupBoxRainData.Controls.Add(this.groupBoxFile);
            this.groupBoxRainData.Controls.Add(this.groupBoxExisting);
            this.groupBoxRainData.Controls.Add(this.radioButtonFile);
            this.groupBoxRainData.Controls.Add(this.radioButtonExisting);
            this.groupBoxRainData.Location = new System.Drawing.Point(8, 6);
            this.groupBoxRainData.Name = "groupBoxRainData";
            this.groupBoxRainData.Size = new System.Drawing.Size(428, 222);
            this.groupBoxRainData.TabIndex = 1;
            this.groupBoxRainData.TabStop = false;
            this.groupBoxRainData.Text = "Normalized Cumulative Rainfall Time Series";
            // 
            // labelFileType
            // 
            this.labelFileType.AutoSize = true;
            this.labelFileType.Location = new System.Drawing.Point(179, 108);
            this.labelFileType.Name = "labelFileType";
            this.labelFileType.Size = new System.Drawing.Size(16, 13);
            this.labelFileType.TabIndex = 18;
            this.labelFileType.Text = "( )";
            this.labelFileType.Visible = false;
            // 
            // labelTSType
            // 
            this.labelTSType.AutoSize = true;
            this.labelTSType.Location = new System.Drawing.Point(179, 21);
            this.labelTSType.Name = "labelTSType";
            this.labelTSType.Size = new System.Drawing.Size(16, 13);
            this.labelTSType.TabIndex = 17;
            this.labelTSType.Text = "( )";
            this.labelTSType.Visible = false;
            // 
            // groupBoxFile
            // 
            this.groupBoxFile.Controls.Add(this.labelRainFileName);
            this.groupBoxFile.Controls.Add(this.buttonRainFile);
            this.groupBoxFile.Controls.Add(this.labelRainFilePath);
            this.groupBoxFile.Controls.Add(this.comboBoxRainFile);
            this.groupBoxFile.Controls.Add(this.textBoxRainFile);
            this.groupBoxFile.Enabled = false;
            this.groupBoxFile.Location = new System.Drawing.Point(6, 126);
            this.groupBoxFile.Name = "groupBoxFile";
            this.groupBoxFile.Size = new System.Drawing.Size(416, 86);
            this.groupBoxFile.TabIndex = 16;
            this.groupBoxFile.TabStop = false;
            // 
            // labelRainFileName
            // 
            this.labelRainFileName.AutoSize = true;
            this.labelRainFileName.Location = new System.Drawing.Point(11, 22);
            this.labelRainFileName.Name = "labelRainFileName";
            this.labelRainFileName.Size = new System.Drawing.Size(57, 13);
            this.labelRainFileName.TabIndex = 7;
            this.labelRainFileName.Text = "File Name:";
            // 
            // buttonRainFile
            // 
            this.buttonRainFile.Location = new System.Drawing.Point(366, 19);
            this.buttonRainFile.Name = "buttonRainFile";
            this.buttonRainFile.Size = new System.Drawing.Size(37, 22);
            this.buttonRainFile.TabIndex = 10;
            this.buttonRainFile.Text = "...";
            this.buttonRainFile.UseVisualStyleBackColor = true;
            this.buttonRainFile.Click += new System.EventHandler(this.buttonRainFile_Click);
            // 
            // labelRainFilePath
            // 
            this.labelRainFilePath.AutoSize = true;
            this.labelRainFilePath.Location = new System.Drawing.Point(11, 57);
            this.labelRainFilePath.Name = "labelRainFilePath";
            this.labelRainFilePath.Size = new System.Drawing.Size(32, 13);
            this.labelRainFilePath.TabIndex = 8;
            this.labelRainFilePath.Text = "Path:";
            // 
            // comboBoxRainFile
            // 
            this.comboBoxRainFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRainFile.FormattingEnabled = true;
            this.comboBoxRainFile.Location = new System.Drawing.Point(49, 49);
            this.comboBoxRainFile.MaxDropDownItems = 10;
            this.comboBoxRainFile.Name = "comboBoxRainFile";
            this.comboBoxRainFile.Size = new System.Drawing.Size(354, 21);
            this.comboBoxRainFile.TabIndex = 11;
            this.comboBoxRainFile.Tag = "6";
            this.comboBoxRainFile.SelectedIndexChanged += new System.EventHandler(this.comboBoxRainFile_SelectedIndexChanged);
            // 
            // textBoxRainFile
            // 
            this.textBoxRainFile.Location = new System.Drawing.Point(74, 19);
            this.textBoxRainFile.Name = "textBoxRainFile";
            this.textBoxRainFile.ReadOnly = true;
            this.textBoxRainFile.Size = new System.Drawing.Size(270, 20);
            this.textBoxRainFile.TabIndex = 9;
            // 
            // groupBoxExisting
            // 
            this.groupBoxExisting.Controls.Add(this.labelExisting);
            this.groupBoxExisting.Controls.Add(this.comboBoxExisting);
            this.groupBoxExisting.Location = new System.Drawing.Point(6, 42);
            this.groupBoxExisting.Name = "groupBoxExisting";
            this.groupBoxExisting.Size = new System.Drawing.Size(416, 58);
            this.groupBoxExisting.TabIndex = 15;
            this.groupBoxExisting.TabStop = false;
            // 
            // labelExisting
            // 
            this.labelExisting.AutoSize = true;
            this.labelExisting.Location = new System.Drawing.Point(0, 21);
            this.labelExisting.Name = "labelExisting";
            this.labelExisting.Size = new System.Drawing.Size(62, 13);
            this.labelExisting.TabIndex = 17;
            this.labelExisting.Text = "Time Series";
            // 
            // comboBoxExisting
            // 
            this.comboBoxExisting.FormattingEnabled = true;
            this.comboBoxExisting.Items.AddRange(new object[] {
            "SCSFLM 1 Day",
            "SWFWMD 5 Day",
            "Raingage Distribution"});
            this.comboBoxExisting.Location = new System.Drawing.Point(68, 18);
            this.comboBoxExisting.Name = "comboBoxExisting";
            this.comboBoxExisting.Size = new System.Drawing.Size(124, 21);
            this.comboBoxExisting.TabIndex = 14;
            this.comboBoxExisting.SelectedIndexChanged += new System.EventHandler(this.comboBoxExisting_SelectedIndexChanged);
            // 
            // radioButtonFile
            // 
            this.radioButtonFile.AutoSize = true;
            this.radioButtonFile.Location = new System.Drawing.Point(22, 106);
            this.radioButtonFile.Name = "radioButtonFile";
            this.radioButtonFile.Size = new System.Drawing.Size(120, 17);
            this.radioButtonFile.TabIndex = 13;
            this.radioButtonFile.Text = "From .csv or .rfd File";
            this.radioButtonFile.UseVisualStyleBackColor = true;
            this.radioButtonFile.CheckedChanged += new System.EventHandler(this.radioButtonFile_CheckedChanged);
            // 
            // radioButtonExisting
            // 
            this.radioButtonExisting.AutoSize = true;
            this.radioButtonExisting.Checked = true;
            this.radioButtonExisting.Location = new System.Drawing.Point(22, 19);
            this.radioButtonExisting.Name = "radioButtonExisting";
            this.radioButtonExisting.Size = new System.Drawing.Size(80, 17);
            this.radioButtonExisting.TabIndex = 12;
            this.radioButtonExisting.TabStop = true;
            this.radioButtonExisting.Text = "Pre-Existing";
            this.radioButtonExisting.UseVisualStyleBackColor = true;
            this.radioButtonExisting.CheckedChanged += new System.EventHandler(this.radioButtonExisting_CheckedChanged);
            // 
            // openFileDialog_RainFile
            // 
            this.openFileDialog_RainFile.DefaultExt = "*.*";
            this.openFileDialog_RainFile.FileName = "*.*";
            this.openFileDialog_RainFile.Filter = "time(min)/cumulative rainfall|*.csv;*.rfd|All Files|*.*";
            this.openFileDialog_RainFile.Title = "Input rainfall file";
            // 
            // FormGenerate_Rof
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 321);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(470, 360);
            this.MinimumSize = new System.Drawing.Size(470, 360);
            this.Name = "FormGenerate_Rof";
            this.Text = "Generate a SWMM5 Runoff from a SWMM5 Input";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGenerate_Rof_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormGenerate_Rof_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_InpFile.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage_Parameters.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage_Rain.ResumeLayout(false);
            this.groupBoxRainData.ResumeLayout(false);
            this.groupBoxRainData.PerformLayout();
            this.groupBoxFile.ResumeLayout(false);
            this.groupBoxFile.PerformLayout();
            this.groupBoxExisting.ResumeLayout(false);
            this.groupBoxExisting.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
