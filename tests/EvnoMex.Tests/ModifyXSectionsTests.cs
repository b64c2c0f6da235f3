/*
 * Tests the form that cuts a trapezoidal channel into a cross-section. QuietForm fills the grid's
 * X and Z columns and the trapezoid controls with _quietMode set. A test then calls a form handler
 * through TestFiles, and Column reads the results from columns 2 and 3. The command-line test
 * instead gives the form an output path and checks the file and the usage record that the form
 * leaves.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvnoMex
{
    public class ModifyXSectionsTests
    {
        /// <summary>
        /// A form without message boxes, as the command-line mode runs it, holding the rows given
        /// and the trapezoid bottom Z 0, bottom width 4, side slope 1 and X offset 15.
        /// </summary>
        private static FormModify_XSections QuietForm(string[] x, string[] z)
        {
            FormModify_XSections form = new FormModify_XSections(new string[0]);
            TestFiles.Set(form, "_quietMode", true);
            DataGridView grid = TestFiles.Get<DataGridView>(form, "dataGridView_XS");
            for (int kr = 0; kr < x.Length; kr++)
                grid[0, kr].Value = x[kr];
            for (int kr = 0; kr < z.Length; kr++)
                grid[1, kr].Value = z[kr];
            TestFiles.Get<NumericUpDown>(form, "numericUpDown_BotZ").Value = 0;
            TestFiles.Get<NumericUpDown>(form, "numericUpDown_BotWidth").Value = 4;
            TestFiles.Get<NumericUpDown>(form, "numericUpDown_SideSlope").Value = 1;
            TestFiles.Get<NumericUpDown>(form, "numericUpDown_Xoffset").Value = 15;
            return form;
        }

        private static object[] Column(FormModify_XSections form, int kc)
        {
            DataGridView grid = TestFiles.Get<DataGridView>(form, "dataGridView_XS");
            // Reads every row, including any trailing row past the data, which is why some tests
            // compare only the first rows.
            return Enumerable.Range(0, grid.RowCount).Select(kr => grid[kc, kr].Value).ToArray();
        }

        [Fact]
        public void CommandLineWritesTheCutSection()
        {
            // Usage not sent waits in the user's configuration folder, which Mono takes from
            // XDG_CONFIG_HOME; an empty one keeps earlier sessions out of the service.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", TestFiles.NewFolder());
            // The file does not exist beforehand; the form writes it from what it holds on
            // opening, one "X,Z" line per point.
            string file = Path.Combine(TestFiles.NewFolder(), "section.csv");

            using (new UsageService(UsageTrackingTests.Port))
            {
                new FormModify_XSections(new[] { file });

                Assert.Equal(1, Assert.Single(UsageTrackingTests.GetToolsUsage()).executed);
            }
            Assert.Equal(new[] { "-5,10.41", "0,9.71", "6,8.84", "13,5.61", "14,5.23", "35.101,2.659", "44,-0.9", "84,-0.9",
                "95.693,3.777", "105,5.15", "106,6.33", "112,7.76", "122,8.87", "160,9.5" }, File.ReadAllLines(file));
        }

        [Fact]
        public void SectionThatTheTrapezoidDoesNotCutComesBackUnchanged()
        {
            // The section lies below the trapezoid's bottom Z 0 and its 1:1 sides at every point,
            // so the expected result repeats the input.
            using (FormModify_XSections form = QuietForm(new[] { "0", "10", "20", "30" }, new[] { "5", "-3", "-3", "5" }))
            {
                TestFiles.Call(form, "button_Recalculate_Click", null, null);

                Assert.Equal(new object[] { 0.0, 10.0, 20.0, 30.0 }, Column(form, 2).Take(4));
                Assert.Equal(new object[] { 5.0, -3.0, -3.0, 5.0 }, Column(form, 3).Take(4));
            }
        }

        [Fact]
        public void XAndZOfDifferentLengthsComputeNothing()
        {
            // Three X values against two Z values.
            using (FormModify_XSections form = QuietForm(new[] { "0", "10", "20" }, new[] { "5", "-3" }))
            {
                TestFiles.Call(form, "button_Recalculate_Click", null, null);

                Assert.All(Column(form, 2), Assert.Null);
                // A run that computes nothing counts no execution.
                Assert.Equal(0, TestFiles.Get<UsageTracking>(form, "_UT").nExecutions);
            }
        }

        [Fact]
        public void PastedRowsFillTheGridUpToTheEvaluationLimit()
        {
            using (FormModify_XSections form = QuietForm(new string[0], new string[0]))
            {
                DataGridView grid = TestFiles.Get<DataGridView>(form, "dataGridView_XS");
                grid.ClearSelection();
                grid[0, 0].Selected = true;
                // 12 lines of X, a tab and Z, with X running from 0 to 110.
                Clipboard.SetText(string.Join("\r\n", Enumerable.Range(0, 12).Select(i => (10 * i) + "\t" + i)));

                TestFiles.Call(form, "dataGridView_XS_KeyDown", grid, new KeyEventArgs(Keys.Control | Keys.V));

                // Only the first 10 of the 12 lines are taken into the grid.
                Assert.Equal(10, grid.RowCount);
                Assert.Equal(Enumerable.Range(0, 10).Select(i => (object)(10 * i).ToString()), Column(form, 0));
                // The lines are split at the line feed alone, so each Z cell keeps the carriage
                // return, as row 9 shows.
                Assert.Equal("9\r", grid[1, 9].Value);
            }
        }
    }
}
