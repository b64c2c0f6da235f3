/*
 * Exercises the tool that turns a SWMM5 input into a binary runoff file. WriteInp puts a
 * two-subcatchment model in a fresh folder, and the form is driven either through its command-line
 * constructor or through its private members by way of TestFiles. ReadRof reads the written file
 * back, and Depth turns one subcatchment's 10-minute flows into inches over 10 acres. The tests
 * compare that depth with Excess, the SCS curve-number formula, for the rain and curve number in
 * play. Forms opened through OpenInp have _okChanging set only while the file loads.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EvnoMex_SWMM5;
using Xunit;

namespace EvnoMex
{
    public class GenerateRofTests
    {
        /// <summary>
        /// Two subcatchments whose descriptions give TC, CN, IA coefficient, PRF and total rain,
        /// and a rain gage with a 15-minute intensity series without dates.
        /// </summary>
        private const string Inp = @"[TITLE]
Two basins

[OPTIONS]
;;Option             Value
FLOW_UNITS           CFS
START_DATE           01/01/2020
START_TIME           00:00:00

[RAINGAGES]
;;Name  Format    Interval SCF Source
RG1     INTENSITY 0:15     1.0 TIMESERIES TS1

[SUBCATCHMENTS]
;;Name  Rain Gage Outlet Area %Imperv Width %Slope CurbLen
;TC=20,CN=80,IA=0.2,PRF=484,TP=5
S1      RG1       J1     10   25      500   0.5    0
;TC=30,CN=70,IA=0.2,PRF=256,TP=5
S2      RG1       J1     20   25      500   0.5    0

[TIMESERIES]
;;Name  Date Time Value
TS1          0:00 0
TS1          0:15 4
TS1          0:30 8
TS1          0:45 4
TS1          1:00 0
";
        /// <summary>
        /// 10 acres at 43,560 ft² each.
        /// </summary>
        private const double Acres10 = 435600; // ft2

        private static string WriteInp(string folder)
        {
            string path = Path.Combine(folder, "model.inp");
            File.WriteAllText(path, Inp);
            return path;
        }

        /// <summary>
        /// SCS curve-number rainfall excess in inches.
        /// </summary>
        private static double Excess(double rain, double cn, double lambda)
        {
            // For CN 80 and lambda 0.2: s = 2.5 in, a = 5 - 0.5 = 4.5 in, and 4.5² / 7 gives about
            // 2.893 in.
            double s = 1000 / cn - 10, a = Math.Max(0, rain - lambda * s);
            return a * a / (a + s);
        }

        /// <summary>
        /// Header numbers (subcatchments, pollutants, flow units, steps) and the runoff of
        /// subcatchment s at each step.
        /// </summary>
        private static float[] ReadRof(string path, int s, out int[] header)
        {
            using (BinaryReader br = new BinaryReader(File.OpenRead(path)))
            {
                Assert.Equal("SWMM5-RUNOFF", Encoding.ASCII.GetString(br.ReadBytes(12)));
                // 12 bytes of name and these four integers make the 28 bytes of header counted in
                // the length check below.
                header = new[] { br.ReadInt32(), br.ReadInt32(), br.ReadInt32(), br.ReadInt32() };
                // Each subcatchment has 8 values plus one per pollutant at every step.
                int perSub = 8 + header[1];
                // After the header, each step holds one leading value and then every
                // subcatchment's values, all 4-byte floats; with 2 subcatchments and no pollutants
                // that is 17 floats, 68 bytes, per step.
                Assert.Equal(28 + 4L * header[3] * (1 + header[0] * perSub), br.BaseStream.Length);
                float[] runoff = new float[header[3]];
                for (int k = 0; k < header[3]; k++)
                {
                    float[] step = Enumerable.Range(0, 1 + header[0] * perSub).Select(i => br.ReadSingle()).ToArray();
                    // Skips the leading value and the earlier subcatchments, then takes the fifth
                    // value of subcatchment s as its runoff.
                    runoff[k] = step[1 + s * perSub + 4];
                }
                return runoff;
            }
        }

        /// <summary>
        /// Runoff depth in inches over the area from a 10-minute hydrograph in cfs.
        /// </summary>
        private static double Depth(float[] runoff, double areaFt2)
        {
            // Each flow is held for 600 s; the volume in ft³ over the area gives feet, and 12
            // turns that into inches. One cfs for one step over 10 acres is 600 / 435600 × 12,
            // about 0.0165 in.
            return runoff.Sum(q => (double)q) * 600 / areaFt2 * 12;
        }

        private static FormGenerate_Rof OpenInp(string folder)
        {
            // As button_FileInp_Click does around its dialog, so refilling the path combos opens no dialog.
            FormGenerate_Rof form = new FormGenerate_Rof(new string[0]);
            TestFiles.Set(form, "_okChanging", true);
            TestFiles.Call(form, "LoadInputFile", WriteInp(folder));
            TestFiles.Set(form, "_okChanging", false);
            return form;
        }

        [Fact]
        public void CommandLineWritesRofDatAndReportAndTheDatGivesTheSameRof()
        {
            // Usage not sent waits in the user's configuration folder, which Mono takes from
            // XDG_CONFIG_HOME; an empty one keeps earlier sessions out of the service.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", TestFiles.NewFolder());
            string folder = TestFiles.NewFolder();

            // The usage the form records reaches the service on this port during the constructor,
            // so one usage record with one execution is expected.
            using (new UsageService(UsageTrackingTests.Port))
            {
                // With a file argument the constructor does the whole run, leaving model.rof,
                // model.log and model_hydrog.dat beside the input.
                new FormGenerate_Rof(new[] { WriteInp(folder) });

                Assert.Equal(1, Assert.Single(UsageTrackingTests.GetToolsUsage()).executed);
            }
            float[] first = ReadRof(Path.Combine(folder, "model.rof"), 0, out int[] header);
            // 2 subcatchments, no pollutants and the CFS units, written as 0.
            Assert.Equal(new[] { 2, 0, 0, first.Length }, header);
            // S1 gets the excess of 5 in of rain on CN 80 with an IA ratio of 0.2, about 2.893 in.
            Assert.Equal(Excess(5, 80, 0.2), Depth(first, Acres10), 3);
            // The test expects S2 to carry zero flow at every step and the log to report only S1.
            Assert.All(ReadRof(Path.Combine(folder, "model.rof"), 1, out header), q => Assert.Equal(0, q));
            string log = File.ReadAllText(Path.Combine(folder, "model.log"));
            Assert.Contains("Subcatchment: S1", log);
            Assert.DoesNotContain("Subcatchment: S2", log);

            // The first run's hydrograph file, fed back in, gives a file with one subcatchment
            // whose flows and step count match S1's.
            new FormGenerate_Rof(new[] { Path.Combine(folder, "model_hydrog.dat") });

            Assert.Equal(first, ReadRof(Path.Combine(folder, "model_hydrog.rof"), 0, out header));
            Assert.Equal(new[] { 1, 0, 0, first.Length }, header);

            // A hydrograph that starts at time zero: the flows after it fill the steps.
            File.WriteAllText(Path.Combine(folder, "zero.dat"), "Hydrographs from another program\nS1\n0 0\n10 1.5\n20 3\n30 0\n");
            new FormGenerate_Rof(new[] { Path.Combine(folder, "zero.dat") });
            Assert.Equal(new float[] { 1.5f, 3, 0 }, ReadRof(Path.Combine(folder, "zero.rof"), 0, out header));
        }

        [Fact]
        public void OpeningAnInpShowsParameterRangesAndAnotherFileIsRefused()
        {
            string folder = TestFiles.NewFolder();
            using (FormGenerate_Rof form = OpenInp(folder))
            {
                Assert.True(TestFiles.Get<bool>(form, "ok_Inp"));
                // Each box shows the least and greatest value over the two descriptions: TC 20 and
                // 30, CN 80 and 70, PRF 484 and 256.
                Assert.Equal("[ 20, 30 ]", TestFiles.Get<TextBox>(form, "textBox_TC").Text);
                Assert.Equal("[ 70, 80 ]", TestFiles.Get<TextBox>(form, "textBox_CN").Text);
                Assert.Equal("[ 256, 484 ]", TestFiles.Get<TextBox>(form, "textBox_PF").Text);

                File.WriteAllText(Path.Combine(folder, "notes.inp"), "[TITLE]\nnot a model\n");
                // Set again, as OpenInp does, before loading a file with no model sections.
                TestFiles.Set(form, "_okChanging", true);
                TestFiles.Call(form, "LoadInputFile", Path.Combine(folder, "notes.inp"));

                // The refused file clears the flag that the first file had set.
                Assert.False(TestFiles.Get<bool>(form, "ok_Inp"));
            }
        }

        [Fact]
        public void RainGageSeriesIsReadWithItsMinutes()
        {
            string folder = TestFiles.NewFolder();
            using (FormGenerate_Rof form = OpenInp(folder))
            {
                // RG1 takes its rain from the series TS1 in the file, which makes the gage curve
                // available; index 2 of comboBoxExisting selects it.
                Assert.True(TestFiles.Get<bool>(form, "ok_R3"));
                TestFiles.Get<ComboBox>(form, "comboBoxExisting").SelectedIndex = 2;

                TestFiles.Call(form, "buttonGenerateRof_Click", null, null);

                float[] runoff = ReadRof(Path.Combine(folder, "model.rof"), 0, out int[] header);
                // The series totals 4 in over the hour (0.25 h × (4 + 8 + 4) in/h), yet the depth
                // matches S1's 5 in, so only the series' shape is taken from it.
                Assert.Equal(Excess(5, 80, 0.2), Depth(runoff, Acres10), 2);
                // The hour of rain ends the runoff well before the 24-hour curve would.
                Assert.True(header[3] < 30);
            }
        }

        [Fact]
        public void GageOfAnotherSourceRefusesTheGageCurveAndKeepsTheDefault()
        {
            string folder = TestFiles.NewFolder();
            using (FormGenerate_Rof form = OpenInp(folder))
            {
                ComboBox existing = TestFiles.Get<ComboBox>(form, "comboBoxExisting");
                // Chooses the gage curve before loading a file in which S2 uses RG2, a gage
                // reading an outside file.
                existing.SelectedIndex = 2;
                File.WriteAllText(Path.Combine(folder, "mixed.inp"), Inp.Replace("RG1     INTENSITY 0:15     1.0 TIMESERIES TS1",
                    "RG1     INTENSITY 0:15     1.0 TIMESERIES TS1\nRG2     INTENSITY 0:15     1.0 FILE rain.dat RG2 IN").Replace("S2      RG1", "S2      RG2"));
                TestFiles.Set(form, "_okChanging", true);
                // Loading shows message boxes, which AnswerMessageBoxes closes.
                TestFiles.AnswerMessageBoxes(() => TestFiles.Call(form, "LoadInputFile", Path.Combine(folder, "mixed.inp")));

                Assert.False(TestFiles.Get<bool>(form, "ok_R3"));
                // With gages of two sources the gage curve is refused and the choice falls back to
                // index 0; the run then writes mixed.rof, named after its input, with S1's 5 in
                // result.
                Assert.Equal(0, existing.SelectedIndex);
                TestFiles.Call(form, "buttonGenerateRof_Click", null, null);
                Assert.Equal(Excess(5, 80, 0.2), Depth(ReadRof(Path.Combine(folder, "mixed.rof"), 0, out _), Acres10), 3);
            }
        }

        [Fact]
        public void CsvRainFileIsUsed()
        {
            string folder = TestFiles.NewFolder();
            using (FormGenerate_Rof form = OpenInp(folder))
            {
                // Cumulative fractions of the rain, 0 to 1 over 120 minutes in 30-minute steps.
                File.WriteAllText(Path.Combine(folder, "rain.csv"), "0,0\n30,0.25\n60,0.5\n90,0.75\n120,1\n");
                // The source is set straight in the field, and the file is named without a folder;
                // it sits next to model.inp.
                TestFiles.Set(form, "_RainSource", 4);
                TestFiles.Get<TextBox>(form, "textBoxRainFile").Text = "rain.csv";
                TestFiles.Call(form, "loadRainTimeSeries");

                TestFiles.Call(form, "buttonGenerateRof_Click", null, null);

                float[] runoff = ReadRof(Path.Combine(folder, "model.rof"), 0, out int[] header);
                Assert.Equal(Excess(5, 80, 0.2), Depth(runoff, Acres10), 2);
                // Fewer than 40 ten-minute steps, so under 400 minutes of runoff.
                Assert.True(header[3] < 40);

                // A curve that does not end at 1 gives the total rain, 2.5 in.
                File.WriteAllText(Path.Combine(folder, "rain.csv"), "0,0\n60,1.25\n120,2.5\n");
                // This curve brings up a message box, closed by AnswerMessageBoxes.
                TestFiles.AnswerMessageBoxes(() => TestFiles.Call(form, "loadRainTimeSeries"));
                // Deleted so that the file read next can only have been written by the run below.
                File.Delete(Path.Combine(folder, "model.rof"));
                TestFiles.Call(form, "buttonGenerateRof_Click", null, null);
                // With 2.5 in, a = 2.5 - 0.5 = 2 in, and the excess is 4 / 4.5, about 0.889 in.
                Assert.Equal(Excess(2.5, 80, 0.2), Depth(ReadRof(Path.Combine(folder, "model.rof"), 0, out header), Acres10), 2);

                // Back to the built-in curves, the one chosen is used again.
                TestFiles.Get<RadioButton>(form, "radioButtonFile").Checked = true;
                // Switching away and back reloads a built-in curve; the one expected is the one
                // SCSFLM gives for 1.
                TestFiles.Get<RadioButton>(form, "radioButtonExisting").Checked = true;
                Runoff_CN_UH.SCSFLM(1, out double[] scsTime, out _);
                Assert.Equal(scsTime, TestFiles.Get<double[]>(form, "_RainTime"));
            }
        }

        [Fact]
        public void UniformCurveNumberReplacesTheDescriptions()
        {
            string folder = TestFiles.NewFolder();
            using (FormGenerate_Rof form = OpenInp(folder))
            {
                TestFiles.Get<CheckBox>(form, "checkBox_CN").Checked = false;
                // Unchecking replaces each subcatchment's CN with the single value shown, 90.
                Assert.Equal("90", TestFiles.Get<TextBox>(form, "textBox_CN").Text);
                // A mistyped IA coefficient keeps the one typed before.
                TestFiles.Get<CheckBox>(form, "checkBox_IA").Checked = false;
                TextBox ia = TestFiles.Get<TextBox>(form, "textBox_IA");
                ia.Text = "0.25";
                // The bad text brings up a message box, which is closed here, and the box goes
                // back to 0.25.
                TestFiles.AnswerMessageBoxes(() => ia.Text = "0.2x");
                Assert.Equal("0.25", ia.Text);

                TestFiles.Call(form, "buttonGenerateRof_Click", null, null);

                // CN 90 gives s ≈ 1.111 in, an IA of 0.25 × s ≈ 0.278 in, a ≈ 4.722 in and an
                // excess of about 3.823 in for the 5 in of rain.
                Assert.Equal(Excess(5, 90, 0.25), Depth(ReadRof(Path.Combine(folder, "model.rof"), 0, out _), Acres10), 3);
            }
        }

        [Fact]
        public void EscapeStopsTheRun()
        {
            string folder = TestFiles.NewFolder();
            using (FormGenerate_Rof form = OpenInp(folder))
            {
                ToolStripStatusLabel status = TestFiles.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1");
                // Presses Escape once the status reports the first subcatchment's runoff, in the
                // middle of the run.
                status.TextChanged += (sender, e) =>
                {
                    if (status.Text.StartsWith("Calculating Runoff 1/"))
                        TestFiles.Call(form, "FormGenerate_Rof_KeyDown", form, new KeyEventArgs(Keys.Escape));
                };

                TestFiles.Call(form, "buttonGenerateRof_Click", null, null);

                Assert.Equal("Process aborted by user", status.Text);
                // An aborted run writes no runoff file.
                Assert.False(File.Exists(Path.Combine(folder, "model.rof")));
            }
        }

        [Fact]
        public void InpTablesKeepDescriptionsDatelessTimesAndTheJoinedSource()
        {
            string folder = TestFiles.NewFolder();
            WriteInp(folder);
            SWMM5INP inp = new SWMM5INP(" ");
            string messages = "";

            // GuessVersion reads model.inp from the folder and fills the tables queried below; a
            // non-empty answer means it recognised the file.
            Assert.NotEqual("", inp.GuessVersion(folder, "model.inp", ref messages));

            int kSubs = inp.get_ktokens("[SUBCATCHMENTS]"), kRG = inp.get_ktokens("[RAINGAGES]"), kTS = inp.get_ktokens("[TIMESERIES]");
            // POLLUTANTS is section 28 and, since the file has none, it holds no rows.
            Assert.Equal(28, inp.get_ktokens("[POLLUTANTS]"));
            Assert.Equal(0, inp.TokensRow[28]);
            Assert.Equal(2, inp.TokensRow[kSubs]);
            // S2's description row holds its comment line without the leading semicolon.
            Assert.Equal(new[] { "TC=30,CN=70,IA=0.2,PRF=256,TP=5" }, inp.TokensTableDesc[kSubs][1]);
            // Column 3 of the second row is S2's area.
            Assert.Equal("20", inp.TokensTable[kSubs][1, 3]);
            // The source's two words are joined into the fifth column.
            Assert.Equal("TIMESERIES TS1", inp.TokensTable[kRG][0, 4]);
            // A row without a date keeps an empty date column, so the time stays in the third
            // column.
            Assert.Equal(new[] { "TS1", "", "0:15", "4" }, Enumerable.Range(0, 4).Select(j => inp.TokensTable[kTS][1, j]));
            Assert.Equal(12, inp.readCount);
        }

        [Fact]
        public void UnitHydrographIsChosenByPeakRateFactorAndOption()
        {
            double[] t = { 0, 60, 120 }, rain = { 0, 1, 2 };
            // With the sixth argument at 484 the standard NRCS shape is chosen, at 256 the SWFWMD
            // one and at 300 a Gamma hydrograph; 2 in the seventh argument gives the triangular
            // one even with 484.
            Assert.Contains("Standard NRCS Unit Hydrograph", new Runoff_CN_UH(t, rain, 80, 0.2, false, 484, 0, 20, Acres10, 10).Report());
            Assert.Contains("SWFWMD Unit Hydrograph", new Runoff_CN_UH(t, rain, 80, 0.2, false, 256, 0, 20, Acres10, 10).Report());
            Assert.Contains("Gamma Unit Hydrograph", new Runoff_CN_UH(t, rain, 80, 0.2, false, 300, 0, 20, Acres10, 10).Report());
            Assert.Contains("Triangular Unit Hydrograph", new Runoff_CN_UH(t, rain, 80, 0.2, false, 484, 2, 20, Acres10, 10).Report());

            // The table-based Gamma hydrograph for a PRF of 400 is found, and it is 1.0 at time
            // 1.0.
            Assert.True(Runoff_CN_UH.GetGammaUnitHydrographFromPeakRateFactor(400, out double[] tUH, out double[] qUH));
            Runoff_CN_UH.GetGammaUnitHydrographFromPeakRateFactor(400, 10, out double[] tGamma, out double[] qGamma);
            Assert.Equal(1.0, qUH[Array.IndexOf(tUH, 1.0)]);
            // It agrees with the one from the overload taking 10 at index 5, to 4 decimals.
            Assert.Equal(qGamma[5], qUH[5], 4);

            // Without its table beside the program the Gamma hydrograph is refused.
            string current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = TestFiles.NewFolder();
            try
            {
                Assert.False(Runoff_CN_UH.GetGammaUnitHydrographFromPeakRateFactor(400, out tUH, out qUH));
            }
            finally
            {
                // Restored in finally so that a failed assertion does not leave later tests in the
                // empty folder.
                Environment.CurrentDirectory = current;
            }
        }

        [Fact]
        public void RainfallExcessFollowsTheCurveNumber()
        {
            double[] t = { 0, 60, 120 }, rain = { 0, 1, 2 };
            // Rain 2 in, CN 80 (S 2.5 in) and lambda 0.2 (IA 0.5 in) give 1.5^2 / 4 in.
            Runoff_CN_UH ratio = new Runoff_CN_UH(t, rain, 80, 0.2, false, 484, 0, 20, Acres10, 10);
            // The last constructor argument, 10, matches the 10-minute steps that Depth assumes;
            // the rates are cast to float so that Depth can be reused.
            Assert.Equal(0.5625, Depth(ratio.GetRunoffRate().Select(q => (float)q).ToArray(), Acres10), 3);
            // An absolute IA of 1 in leaves 1 in of rain over it: 1 / 3.5 in.
            Runoff_CN_UH depth = new Runoff_CN_UH(t, rain, 80, 1, true, 484, 0, 20, Acres10, 10);
            Assert.Equal(1 / 3.5, Depth(depth.GetRunoffRate().Select(q => (float)q).ToArray(), Acres10), 3);
            // The first hour's inch does not pass the IA of 1 in, so the report's excess stays 0 there.
            Assert.Contains(" 60.00   1.0000   0.0000", depth.Report());
        }
    }
}
