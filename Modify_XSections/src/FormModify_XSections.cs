/*
 * Lets a user enter a cross-section profile as X,Z pairs in a grid and, on Recalculate, merges it
 * with a trapezoid built from bottom Z, bottom width, side slope and X offset, picking profile or
 * trapezoid points for each stretch between their crossings. The grid is the only store of data:
 * ConvertTable2Arrays reads columns 0 and 1, button_Recalculate_Click writes the result into the
 * read-only columns 2 and 3, and OutputResults reads those back. The key and header handlers
 * emulate column selection, multi-cell paste, clearing and row growth, with a row cap when the
 * registration lacks full functionality. When started with an argument, the constructor runs
 * built-in sample data without dialogs, writes a CSV file and closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using ScottPlot;

namespace EvnoMex
{
    public partial class FormModify_XSections : Form
    {
        /// <summary>
        /// Anchor column for shift-click range selection; -1 until the first header click.
        /// </summary>
        int _lastClickedCol;

        /// <summary>
        /// Checked again before each row-limit decision, so OkFullFunctionality can change while
        /// the form is open.
        /// </summary>
        Registration _currentRegistration;
        /// <summary>
        /// Counts Recalculate runs in nExecutions and records them when the form closes.
        /// </summary>
        UsageTracking _UT;

        /// <summary>
        /// Serves both as the starting row count and as the row cap applied when
        /// OkFullFunctionality is false.
        /// </summary>
        const int _nrMax = 10;

        /// <summary>
        /// When true, every MessageBox is skipped, so the command-line run never waits for a click.
        /// </summary>
        bool _quietMode;
        public FormModify_XSections(string[] args)
        {
            InitializeComponent();

            _currentRegistration = new Registration("Modify_XSections");
            // Three slots are allocated; only indices 0 and 2 are filled here.
            _currentRegistration.FilePath = new string[3];
            _currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath);
            _currentRegistration.FilePath[2] = Registration.GetGartenixToolboxPath();
            _UT = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0],
                                    _currentRegistration.FilePath[2]);
            _currentRegistration.VerifyCodeInFile();

            dataGridView_XS.Focus();
            // Row headers are numbered right after this, because setting RowCount adds rows
            // without labels.
            dataGridView_XS.RowCount = _nrMax;

            _lastClickedCol = -1;

            LabelRowHeaders();

            _quietMode = false;
            // args[0] is the path of the CSV file the results are written to.
            if (args.Length > 0)
            {
                _quietMode = true;
                SetUpTestValues();
                numericUpDown_BotZ.Value = -0.9m;
                numericUpDown_BotWidth.Value = 40;
                numericUpDown_SideSlope.Value = 2.5m;
                numericUpDown_Xoffset.Value = 64;
                // The handler uses neither sender nor e, so calling it with nulls runs the full
                // calculation.
                button_Recalculate_Click(null, null);
                OutputResults(args[0]);
                // Close disposes a form that has no window yet without FormClosing, so its work is
                // done here.
                FormModify_XSections_FormClosing(null, null);
                this.Close();
            }
        }
       
        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _currentRegistration.VerifyCodeInFile();

            FormAbout FA = new FormAbout(_currentRegistration, "Tool to modify cross sections with min. trapezoidal shape");
            FA.ShowDialog();
        }

        //---------------------------

        bool ConvertTable2Arrays(out double[] Xo, out double[] Zo)
        {
            // Arrays start at the full grid size and are cut down by ReDim to the number of rows
            // actually read.
            Xo = new double[dataGridView_XS.Rows.Count];
            Zo = new double[dataGridView_XS.Rows.Count];
            

            string sMessage = "";
            
            string sMessageProfiles = "";
            int nXo = 0;
            for (int kr = 0; kr < dataGridView_XS.Rows.Count; kr++)
            {
                // Reading stops at the first empty or unparsable cell, and later rows are ignored;
                // with X cells "1","2","","4", nXo ends at 2.
                if (!readCell(kr, 0, out Xo[kr], out sMessage) || sMessage.Length > 0)
                {
                    kr = dataGridView_XS.Rows.Count;                   
                }
                else
                {
                    nXo++;
                    // Non-increasing X only produces a warning listing 1-based row numbers; the
                    // values are still returned and used.
                    if (kr > 0 && Xo[kr] <= Xo[kr - 1])
                    {
                        if (sMessageProfiles.Length > 0)
                            sMessageProfiles += ",";
                        sMessageProfiles += (kr + 1).ToString();
                    }
                }
            }
            
            if (sMessageProfiles.Length > 0 && !_quietMode)
            {
                MessageBox.Show("In rows " + sMessageProfiles + System.Environment.NewLine + " X value does not increase monotonically", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Enabled = true;
            }
            int nZo = 0;

            for (int kr = 0; kr < dataGridView_XS.Rows.Count; kr++)
            {
                if (!readCell(kr, 1, out Zo[kr], out sMessage) || sMessage.Length > 0)
                {
                    kr = dataGridView_XS.Rows.Count;
                }
                else
                    nZo++;
            }
                

            // The only condition that rejects the table is a mismatch in counts, e.g. X read from
            // 5 rows but Z from 4.
            if (nXo != nZo)
            {
                if (!_quietMode)
                    MessageBox.Show("Number of elements in X orig (" + nXo.ToString() + ") and Z orig (" + nZo.ToString() + ") are not equal." +
                        System.Environment.NewLine + "Fix the error in the table and try again", "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                this.Enabled = true;
                return false;
            }
            Xo = Math1D.ReDim(Xo, nXo);
            Zo = Math1D.ReDim(Zo, nZo);

            return true;
        }

        /// <summary>
        /// Returns true only when the cell parses; otherwise f stays 0 and sMessage names the
        /// 1-based row and column and the reason.
        /// </summary>
        bool readCell(int kr, int kc, out double f, out string sMessage)
        {
            bool bo = false;
            sMessage = "";
            f = 0;
            if (dataGridView_XS.Rows[kr].Cells[kc].Value == null)
                sMessage = "empty cell.";
            else
            {
                string s = "";
                s = dataGridView_XS.Rows[kr].Cells[kc].Value.ToString().Trim();
                // Pasted rows are split only on '\n', so a cell can still carry '\r' from CRLF
                // text; both are stripped here.
                s = s.Replace("\r", "").Replace("\n", "");
                if (s.Length == 0)
                    sMessage = "empty cell.";
                else
                {
                    // No culture is passed, so the current culture's decimal separator applies.
                    if (double.TryParse(s, out double a))
                    {
                        f = a;
                        bo = true;
                    }
                    else
                        sMessage = "unable to parse '" + s + "'.";
                }
            }
            if (sMessage.Length > 0)
                sMessage = "At row= " + (kr + 1).ToString() + ", column= " + (kc + 1).ToString() + "; " + sMessage;

            return bo;
        }
        //----------------
        //datagrid events
        private void dataGridView_XS_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // On the first click the anchor is the clicked column itself, so a shift-click selects
            // just that column.
            if (_lastClickedCol == -1)
                _lastClickedCol = e.ColumnIndex;

            // Shift selects every column between the anchor and the clicked one, whichever side it
            // is on.
            if ((ModifierKeys & Keys.Shift) == Keys.Shift) //shift
            {
                if (dataGridView_XS.Rows.Count > 0)
                {
                    dataGridView_XS.ClearSelection();

                    int currentCol = e.ColumnIndex;
                    int minCol = Math.Min(currentCol, _lastClickedCol);
                    int maxCol = Math.Max(currentCol, _lastClickedCol);

                    for (int kc = minCol; kc <= maxCol; kc++)
                    {
                        dataGridView_XS[kc, 0].Selected = true;
                        for (int kr = 1; kr < dataGridView_XS.Rows.Count; kr++)
                            dataGridView_XS[kc, kr].Selected = true;
                    }
                    // Drops any column left only partly selected, so only whole columns remain
                    // selected.
                    RemoveSingleCellSelection();
                }
            }
            else if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (dataGridView_XS.Rows.Count > 0)
                {
                    // Ctrl toggles the clicked column and keeps other selected columns; row 0 is
                    // flipped and all other rows copy its new state.
                    int col = e.ColumnIndex;

                    dataGridView_XS[col, 0].Selected = !dataGridView_XS[col, 0].Selected;

                    for (int kr = 1; kr < dataGridView_XS.Rows.Count; kr++)
                        dataGridView_XS[col, kr].Selected = dataGridView_XS[col, 0].Selected;

                    RemoveSingleCellSelection();
                }
            }
            else
            {
                if (dataGridView_XS.Rows.Count > 0)
                {
                    // Since the selection is cleared first, the toggle that follows always selects
                    // the column.
                    dataGridView_XS.ClearSelection();

                    int col = e.ColumnIndex;

                    dataGridView_XS[col, 0].Selected = !dataGridView_XS[col, 0].Selected;

                    for (int kr = 1; kr < dataGridView_XS.Rows.Count; kr++)
                        dataGridView_XS[col, kr].Selected = dataGridView_XS[col, 0].Selected;

                    RemoveSingleCellSelection();
                }
            }
            _lastClickedCol = e.ColumnIndex;
        }

        /// <summary>
        /// Deselects every cell of any column that is not fully selected; with 10 rows and 3
        /// selected in a column, all 10 are cleared.
        /// </summary>
        private void RemoveSingleCellSelection()
        {
            for (int kc = 0; kc < dataGridView_XS.Columns.Count; kc++)
            {
                int i = 0;
                for (int kr = 0; kr < dataGridView_XS.Rows.Count; kr++)
                    if (dataGridView_XS[kc, kr].Selected)
                        i++;

                if (i < dataGridView_XS.Rows.Count)
                {
                    for (int kr = 0; kr < dataGridView_XS.Rows.Count; kr++)
                        dataGridView_XS[kc, kr].Selected = false;
                }
            }
        }

        private void dataGridView_XS_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl-V is handled here in place of the grid's own paste.
            if (e.Control && e.KeyCode == Keys.V) //overrule standard paste behaviour
                PasteClipboardValue();
            else if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                DeleteValue();
            else
            {
                // Any other key with the top-left selected cell on the last row adds a row, so
                // typing at the bottom grows the table.
                DataGridViewCell oCell = GetStartCell();

                if (oCell.RowIndex == dataGridView_XS.RowCount - 1)
                {
                    _currentRegistration.VerifyCodeInFile();

                    // Trace: with 10 rows, 10 is not above _nrMax, so an eleventh row is added; a
                    // key on row 11 then removes rows down to 10.
                    if (!_currentRegistration.OkFullFunctionality && dataGridView_XS.RowCount > _nrMax)
                    {
                        if (!_quietMode)
                            MessageBox.Show("Only " + _nrMax.ToString() + " rows can be entered in the evaluation version.", "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        for (int kr = dataGridView_XS.Rows.Count - 1; kr >= _nrMax; kr--)
                            dataGridView_XS.Rows.RemoveAt(kr);
                    }
                    else
                    {
                        dataGridView_XS.RowCount++;
                        LabelRowHeaders();
                    }
                }
            }
        }

        /// <summary>
        /// Pastes tab- and newline-separated text starting at the top-left selected cell, growing
        /// the grid when allowed.
        /// </summary>
        private void PasteClipboardValue()
        {
            if (dataGridView_XS.SelectedCells.Count == 0)
                return;

            DataGridViewCell oStartCell = GetStartCell();
            Dictionary<int, Dictionary<int, string>> oPasteClipboardValue = ClipBoardValues(Clipboard.GetText());
            int iRowIndex = oStartCell.RowIndex;

            // Every key counts, including the empty last row produced by text that ends with a
            // newline.
            if (iRowIndex + oPasteClipboardValue.Keys.Count > dataGridView_XS.Rows.Count)
            {
                _currentRegistration.VerifyCodeInFile();

                // Without full functionality the grid is not grown, and the rows that do not fit
                // are dropped by the bounds check below.
                if (!_currentRegistration.OkFullFunctionality && iRowIndex + oPasteClipboardValue.Keys.Count >= _nrMax)
                {
                    if (!_quietMode)
                        MessageBox.Show("Only " + _nrMax.ToString() + " rows can be entered in the evaluation version.", "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    dataGridView_XS.RowCount = iRowIndex + oPasteClipboardValue.Keys.Count;
                    LabelRowHeaders();
                }
            }

            // Clears every cell, the computed columns included, so a paste replaces the whole
            // table and not just its target range.
            for (int kc = 0; kc < dataGridView_XS.Columns.Count; kc++)
            {
                for (int kr = 0; kr < dataGridView_XS.Rows.Count; kr++)
                {
                    DataGridViewCell oCell = dataGridView_XS[kc, kr];
                    oCell.Value = null;
                }
            }

            foreach (int iPasteClipboardValueRowIndex in oPasteClipboardValue.Keys)
            {

                _currentRegistration.VerifyCodeInFile();
                // Skips clipboard rows whose key is above _nrMax; iRowIndex is not advanced, and
                // every later key is larger, so they are all skipped too.
                if (!_currentRegistration.OkFullFunctionality && iPasteClipboardValueRowIndex > _nrMax)
                {
                    continue;
                }

                int iColumnIndex = oStartCell.ColumnIndex;

                foreach (int oPasteClipboardValueValue in oPasteClipboardValue[iPasteClipboardValueRowIndex].Keys)
                {
                    // Read-only columns are skipped but iColumnIndex still advances, so a
                    // clipboard column that lands on X mod or Z mod is dropped, not shifted.
                    if (iColumnIndex <= dataGridView_XS.Columns.Count - 1 && iRowIndex < dataGridView_XS.Rows.Count &&
                        !dataGridView_XS.Columns[iColumnIndex].ReadOnly)
                    {
                        
                        DataGridViewCell oCell = dataGridView_XS[iColumnIndex, iRowIndex];
                        oCell.Value = oPasteClipboardValue[iPasteClipboardValueRowIndex][oPasteClipboardValueValue];
                    }
                    iColumnIndex++;
                }
                iRowIndex++;
            }
        }

        /// <summary>
        /// Writes "" rather than null; readCell treats both as an empty cell, which ends the read
        /// at that row.
        /// </summary>
        private void DeleteValue()
        {
            if (dataGridView_XS.SelectedCells.Count == 0)
                return;

            foreach (DataGridViewCell oDataGridViewCell in dataGridView_XS.SelectedCells)
                if (!dataGridView_XS.Columns[oDataGridViewCell.ColumnIndex].ReadOnly)
                {
                    
                    oDataGridViewCell.Value = "";
                }
        }

        /// <summary>
        /// Row and column minima are taken separately, so the returned cell need not be selected
        /// itself; with no selection it is the bottom-right cell.
        /// </summary>
        private DataGridViewCell GetStartCell()
        {
            int rowIndex = dataGridView_XS.Rows.Count - 1;
            int colIndex = dataGridView_XS.Columns.Count - 1;

            foreach (DataGridViewCell dataGridViewCell in dataGridView_XS.SelectedCells)
            {
                if (dataGridViewCell.RowIndex < rowIndex)
                    rowIndex = dataGridViewCell.RowIndex;
                if (dataGridViewCell.ColumnIndex < colIndex)
                    colIndex = dataGridViewCell.ColumnIndex;
            }
            return dataGridView_XS[colIndex, rowIndex];
        }

        /// <summary>
        /// Headers show 1-based row numbers and must be refreshed after every RowCount change.
        /// </summary>
        private void LabelRowHeaders()
        {
            for (int kr = 0; kr < dataGridView_XS.RowCount; kr++)
                dataGridView_XS.Rows[kr].HeaderCell.Value = (kr + 1).ToString();
        }
        //-------------------
        //Clipboard function
        private Dictionary<int, Dictionary<int, string>> ClipBoardValues(string clipboardValue)
        {
            // Keys are 0-based row and column positions; "1\t2\r\n3\t4\r\n" gives rows 0 and 1 as
            // {"1","2\r"} and {"3","4\r"}, plus an empty row 2 holding "".
            Dictionary<int, Dictionary<int, string>> returnObject = new Dictionary<int, Dictionary<int, string>>();

            string[] clipboardValueRowSplit = clipboardValue.Split('\n');

            for(int iRow = 0; iRow <= clipboardValueRowSplit.Length - 1; iRow++)
            {
                returnObject[iRow] = new Dictionary<int, string>();
                string[] clipboardValueColumnSplit = clipboardValueRowSplit[iRow].Split('\t');

                if (clipboardValueColumnSplit.Length == 0)
                {
                    returnObject[iRow][0] = string.Empty;
                }
                else
                {
                    for (int iColumn = 0; iColumn <= clipboardValueColumnSplit.Length - 1; iColumn++)
                    {
                        returnObject[iRow][iColumn] = clipboardValueColumnSplit[iColumn];
                    }
                }
            }
            return returnObject;
        }

        //----------------

        private void button_Recalculate_Click(object sender, EventArgs e)
        {
            // Returns early, with the grid left unchanged, when X and Z counts differ.
            if (!ConvertTable2Arrays(out double[] Xo, out double[] Zo))
                return;

            double zBot = (double)numericUpDown_BotZ.Value, s = (double)numericUpDown_SideSlope.Value,
                botWidth = (double)numericUpDown_BotWidth.Value,
                xOffset = (double)numericUpDown_Xoffset.Value;

            // Tolerance passed to every polyline build, intersection search and point lookup
            // below.
            double tol = 1e-3;

            if (Xo.Length == 0 || Zo.Length == 0)
                toolStripStatusLabel1.Text = "Please Enter Profile Points.";
            else
            {
                // Raising maxZ to zBot keeps the trapezoid from being inverted when the bottom
                // lies above the whole profile.
                double maxZ = Zo.Max();
                if (maxZ < zBot)
                    maxZ = zBot;
                
                // Half the bottom width plus slope times height gives the half top width; with the
                // test values: 20 + 2.5 × (10.41 − (−0.9)) = 48.275.
                double sideViewLen = botWidth / 2, zLen = sideViewLen + s * (maxZ - zBot);

                // Corners run top-left, bottom-left, bottom-right, top-right around xOffset; test
                // values give X = 15.725, 44, 84, 112.275.
                double[] Xt = { -zLen + xOffset, -sideViewLen + xOffset, sideViewLen + xOffset, zLen + xOffset },
                    Zt = { maxZ, zBot, zBot, maxZ };
                // Where the trapezoid reaches past an end of the profile, its top corner is added
                // to that end so the profile covers the trapezoid's X range.
                if (Xt[0] < Xo[0])
                {
                    Xo = Math1D.Concate(Xt[0], Xo);
                    Zo = Math1D.Concate(Zt[0], Zo);
                }

                if (Xt[Xt.Length - 1] > Xo[Xo.Length - 1])
                {
                    Xo = Math1D.Concate(Xo, Xt[Xt.Length - 1]);
                    Zo = Math1D.Concate(Zo, Zt[Xt.Length - 1]);
                }

                string s_MsgArea = "";

                PolylineL PLt = new(Xt, Zt, tol);
                PolylineL PLc = new(Xo, Zo, tol);

                // No crossings means the profile is kept unchanged as the result.
                PointL[] PLis = PLc.GetIntersectionPoints(PLt, true, tol);

                double[] Xn, Zn;
                if (PLis.Length == 0)
                {
                    Xn = Math1D.Copy(Xo);
                    Zn = Math1D.Copy(Zo);                   
                }
                else
                {

                    // Finds each crossing among PLc's points; entry se is paired with entry se of
                    // PLtIdc below, so both searches must list the crossings in the same order.
                    int[] PLcIdc = PointL1D.FindPointIndexArray(PLc.P, PLis, tol);
                    PointL[] PLis2 = PLt.GetIntersectionPoints(PLc, true, tol);
                    int[] PLtIdc = PointL1D.FindPointIndexArray(PLt.P, PLis2, tol);

                    // One entry per stretch: before the first crossing, between each pair, and
                    // after the last; 1 takes the profile's points, 2 the trapezoid's.
                    int[] infoWhere = new int[PLtIdc.Length + 1];
                    for (int se = 0; se < PLtIdc.Length; se++)
                    {
                        //where are these points on the segment?
                        int ict = PLtIdc[se], icc = PLcIdc[se];
                        // When both lines have a segment ending at the crossing, their V12.Y
                        // values decide the stretch before it; a value already set from the
                        // previous crossing wins.
                        if (ict > 0 && icc > 0)
                        {
                            int infoNow = (PLc.SE[icc - 1].V12.Y > PLt.SE[ict - 1].V12.Y) ? 1 : 2;
                            if (infoWhere[se] == 0)
                                infoWhere[se] = infoNow;
                        }
                        else
                            infoWhere[se] = (icc > 0) ? 1 : 2;

                        // The segments leaving the crossing decide the next stretch; if either
                        // line ends here, the profile is taken only while it still has points.
                        if (ict < PLt.nP - 1 && icc < PLc.nP - 1)
                        {
                            int infoNow = (PLc.SE[icc].V12.Y < PLt.SE[ict].V12.Y) ? 1 : 2;
                            if (infoWhere[se + 1] == 0)
                                infoWhere[se + 1] = infoNow;
                        }
                        else
                            infoWhere[se + 1] = (icc < PLc.nP - 1) ? 1 : 2;
                    }

                    // Sized for every point of both lines, the most the merge can copy, then
                    // trimmed by ReDim.
                    PointL[] Psc = new PointL[PLc.nP + PLt.nP];

                    //using above karakteristikk, make a new polygon

                    int np = 0, cf = 0, tf = 0, cj, tj;
                    for (int se = 0; se < infoWhere.Length; se++)
                    {
                        // The final stretch runs to the last point of each line; every other
                        // stretch ends at its crossing.
                        cj = (se < infoWhere.Length - 1) ? PLcIdc[se] : PLc.nP - 1;
                        tj = (se < infoWhere.Length - 1) ? PLtIdc[se] : PLt.nP - 1;
                        if (infoWhere[se] == 1)
                        {
                            for (int pi = cf; pi <= cj; pi++)
                            {
                                Psc[np] = PLc.P[pi].Copy();
                                np++;
                            }
                        }
                        else
                        {
                            for (int ti = tf; ti <= tj; ti++)
                            {
                                Psc[np] = PLt.P[ti].Copy();
                                np++;
                            }
                        }
                        // Both start indices jump past the crossing, so each crossing point is
                        // copied once, at the end of the stretch it closes.
                        cf = cj + 1;
                        tf = tj + 1;
                    }
                    Psc = PointL1D.ReDim(Psc, np);

                    Xn = PointL1D.GetXArray(Psc);
                    Zn = PointL1D.GetYArray(Psc);

                    //--compute areas
                    double ExcavatedArea = 0;
                    int iAreaPrints = 0;
                    // Between each pair of consecutive crossings, the profile's getAreaY minus the
                    // trapezoid's; only positive differences are listed with their X range.
                    for (int se = 0; se < PLtIdc.Length - 1; se++)
                    {
                        double eareai = PLc.getAreaY(PLcIdc[se], PLcIdc[se + 1]) - PLt.getAreaY(PLtIdc[se], PLtIdc[se + 1]);
                        if (eareai > 0)
                        {
                            s_MsgArea += eareai.ToString("0.###") + " in x range [" +
                                 PLc.P[PLcIdc[se]].X.ToString("0.###") + "," + PLc.P[PLcIdc[se + 1]].X.ToString("0.###") + "]" + Environment.NewLine;
                            ExcavatedArea += eareai;
                            iAreaPrints++;
                        }
                    }
                    // The total is added only when more than one range was listed.
                    if (iAreaPrints > 1)
                        s_MsgArea += "Total= " + ExcavatedArea.ToString("0.###");

                }
                //write Xn, Zn to the table
                if (dataGridView_XS.RowCount < Xn.Length)
                {
                    // This growth ignores the _nrMax cap, so the result may need more rows than
                    // the user could enter.
                    dataGridView_XS.RowCount = Xn.Length;
                    LabelRowHeaders();
                }


                for (int kr = 0; kr < Xn.Length; kr++)
                {
                    dataGridView_XS[2, kr].Value = Math.Round(Xn[kr],3);
                    dataGridView_XS[3, kr].Value = Math.Round(Zn[kr],3);
                }
                // Blanks leftover result cells from a longer earlier run.
                for (int kr = Xn.Length; kr < dataGridView_XS.RowCount; kr++)
                {
                    dataGridView_XS[2, kr].Value = "";
                    dataGridView_XS[3, kr].Value = "";
                }


                // Xo and Zo here include any trapezoid corners added at the ends above.
                ScottPlot.Plot plt = new ScottPlot.Plot();
                plt.Add.Scatter(Xo, Zo).LegendText = "Original";
                plt.Add.Scatter(Xt, Zt).LegendText = "Trapezoid";
                plt.Add.Scatter(Xn, Zn).LegendText = "Modified";
                plt.ShowLegend();
                plt.XLabel("X");
                plt.YLabel("Z");
                // A relative name, so the image goes to the current working directory.
                string fn = "PD_Plot.png";
                // A Bitmap made from a file keeps that file open until disposed, so the old image
                // is released before SavePng overwrites the same file.
                if (PlotBox.Image != null)
                    PlotBox.Image.Dispose();
                GC.Collect();
                plt.SavePng(fn, 600, 400);
                PlotBox.Image = new System.Drawing.Bitmap(fn);

                tabControl_XS.SelectedIndex = 1;

                if (s_MsgArea.Length > 0)
                {
                    if (!_quietMode)
                        MessageBox.Show(s_MsgArea, "Area to excavate", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Also reached when crossings exist but none gives a positive area; the
                    // message body is then empty.
                    if (!_quietMode)
                        MessageBox.Show(s_MsgArea, "Trapezoid does not cut the original cross section", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                _UT.nExecutions++;

            }
        }

        /// <summary>
        /// Saves the usage counts; the command-line run calls this directly.
        /// </summary>
        private void FormModify_XSections_FormClosing(object sender, FormClosingEventArgs e)
        {
            _UT.Record();
        }

        /// <summary>
        /// Sample profile of 27 rows with X rising from -5 to 160, used by the command-line run.
        /// </summary>
        private void SetUpTestValues()
        {
            dataGridView_XS.RowCount = 27;
            dataGridView_XS.Rows[0].Cells[0].Value = "-5";
            dataGridView_XS.Rows[0].Cells[1].Value = "10.41";
            dataGridView_XS.Rows[1].Cells[0].Value = "0";
            dataGridView_XS.Rows[1].Cells[1].Value = "9.71";
            dataGridView_XS.Rows[2].Cells[0].Value = "6";
            dataGridView_XS.Rows[2].Cells[1].Value = "8.84";
            dataGridView_XS.Rows[3].Cells[0].Value = "13";
            dataGridView_XS.Rows[3].Cells[1].Value = "5.61";
            dataGridView_XS.Rows[4].Cells[0].Value = "14";
            dataGridView_XS.Rows[4].Cells[1].Value = "5.23";
            dataGridView_XS.Rows[5].Cells[0].Value = "36";
            dataGridView_XS.Rows[5].Cells[1].Value = "2.55";
            dataGridView_XS.Rows[6].Cells[0].Value = "38";
            dataGridView_XS.Rows[6].Cells[1].Value = "1.73";
            dataGridView_XS.Rows[7].Cells[0].Value = "40";
            dataGridView_XS.Rows[7].Cells[1].Value = "1.51";
            dataGridView_XS.Rows[8].Cells[0].Value = "42";
            dataGridView_XS.Rows[8].Cells[1].Value = "1.29";
            dataGridView_XS.Rows[9].Cells[0].Value = "44";
            dataGridView_XS.Rows[9].Cells[1].Value = "1.09";
            dataGridView_XS.Rows[10].Cells[0].Value = "46";
            dataGridView_XS.Rows[10].Cells[1].Value = "0.93";
            dataGridView_XS.Rows[11].Cells[0].Value = "48";
            dataGridView_XS.Rows[11].Cells[1].Value = "0.82";
            dataGridView_XS.Rows[12].Cells[0].Value = "50";
            dataGridView_XS.Rows[12].Cells[1].Value = "0.73";
            dataGridView_XS.Rows[13].Cells[0].Value = "60";
            dataGridView_XS.Rows[13].Cells[1].Value = "0.5";
            dataGridView_XS.Rows[14].Cells[0].Value = "70";
            dataGridView_XS.Rows[14].Cells[1].Value = "0.9";
            dataGridView_XS.Rows[15].Cells[0].Value = "80";
            dataGridView_XS.Rows[15].Cells[1].Value = "1.5";
            dataGridView_XS.Rows[16].Cells[0].Value = "83";
            dataGridView_XS.Rows[16].Cells[1].Value = "1.84";
            dataGridView_XS.Rows[17].Cells[0].Value = "85";
            dataGridView_XS.Rows[17].Cells[1].Value = "2.15";
            dataGridView_XS.Rows[18].Cells[0].Value = "87";
            dataGridView_XS.Rows[18].Cells[1].Value = "2.35";
            dataGridView_XS.Rows[19].Cells[0].Value = "89";
            dataGridView_XS.Rows[19].Cells[1].Value = "2.51";
            dataGridView_XS.Rows[20].Cells[0].Value = "91";
            dataGridView_XS.Rows[20].Cells[1].Value = "2.83";
            dataGridView_XS.Rows[21].Cells[0].Value = "93";
            dataGridView_XS.Rows[21].Cells[1].Value = "3.38";
            dataGridView_XS.Rows[22].Cells[0].Value = "105";
            dataGridView_XS.Rows[22].Cells[1].Value = "5.15";
            dataGridView_XS.Rows[23].Cells[0].Value = "106";
            dataGridView_XS.Rows[23].Cells[1].Value = "6.33";
            dataGridView_XS.Rows[24].Cells[0].Value = "112";
            dataGridView_XS.Rows[24].Cells[1].Value = "7.76";
            dataGridView_XS.Rows[25].Cells[0].Value = "122";
            dataGridView_XS.Rows[25].Cells[1].Value = "8.87";
            dataGridView_XS.Rows[26].Cells[0].Value = "160";
            dataGridView_XS.Rows[26].Cells[1].Value = "9.5";
        }

        /// <summary>
        /// Writes exactly 14 "x,z" lines from the result columns; rows past the result hold "" and
        /// come out as ",".
        /// </summary>
        private void OutputResults(string fn)
        {
            //write the results to .csv file
            StreamWriter sw = new(fn);
            for (int kr = 0; kr < 14; kr++)
            {
                sw.WriteLine(dataGridView_XS.Rows[kr].Cells[2].Value.ToString()
                    + "," + dataGridView_XS.Rows[kr].Cells[3].Value?.ToString()); 
            }
            sw.Close();
        }
    }
}
