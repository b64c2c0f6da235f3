/*
 * Tests UsageTracking against an HTTP usage service on a fixed local port. The tests without a
 * running UsageService check the offline path: Record appends a "mac,tool,days,executions" line to
 * a "usagetmp" file in the tracker's folder, and the constructor rewrites that file. The tests
 * that start UsageService check that pending lines are sent, that usage statistics are aggregated,
 * and that tool dates are updated. Each test gets its own folder from TestFiles.NewFolder, so no
 * pending files are shared between tests.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using Xunit;

namespace EvnoMex
{
    /// <summary>
    /// UsageTracking reaches the service at the test configuration's address, where only the
    /// tests that start the stand-in find it.
    /// </summary>
    public class UsageTrackingTests
    {
        /// <summary>
        /// Api repeats this port number, so changing one without the other makes the client miss
        /// the service started on Port.
        /// </summary>
        internal const int Port = 5091;
        private const string Api = "http://localhost:5091/api/";

        /// <summary>
        /// Reads every usage row the service holds and blocks on each async step. The tests that
        /// call it expect a single row, so they depend on the service starting with no rows.
        /// </summary>
        internal static ToolUsage[] GetToolsUsage()
        {
            using (HttpClient client = new HttpClient())
                return client.GetAsync(Api + "toolsusage").Result.Content.ReadAsAsync<ToolUsage[]>().Result;
        }

        [Fact]
        public void RecordWithoutServiceWritesOnePendingLine()
        {
            string folder = TestFiles.NewFolder();
            UsageTracking ut = new UsageTracking("00AA11BB22CC", "Generate_ROF", folder);
            ut.nExecutions = 2;

            // Record returns false here because no service listens on the port. The session is
            // then kept as one pending line ending in the execution count.
            Assert.False(ut.Record());

            string[] lines = File.ReadAllLines(Path.Combine(folder, "usagetmp"));
            Assert.Single(lines);
            Assert.StartsWith("00AA11BB22CC,Generate_ROF,", lines[0]);
            Assert.EndsWith(",2", lines[0]);
        }

        [Fact]
        public void MalformedPendingLineIsDropped()
        {
            string folder = TestFiles.NewFolder();
            string pending = Path.Combine(folder, "usagetmp");
            // The first line has only three comma-separated fields. The second has the four fields
            // that Record writes.
            File.WriteAllLines(pending, new[] { "00AA11BB22CC,Generate_ROF,4000", "00AA11BB22CC,Generate_ROF,4000,3" });

            // The constructor alone processes the pending file. With no service reachable it keeps
            // the four-field line and drops the three-field one.
            new UsageTracking("00AA11BB22CC", "Generate_ROF", folder);

            Assert.Equal(new[] { "00AA11BB22CC,Generate_ROF,4000,3" }, File.ReadAllLines(pending));
        }

        [Fact]
        public void RecordedSessionReachesTheService()
        {
            using (new UsageService(Port))
            {
                UsageTracking ut = new UsageTracking("00AA11BB22CC", "Modify_XSections", TestFiles.NewFolder());
                ut.nExecutions = 4;

                // The expected days value is the whole number of days from the reference date to
                // now, truncated by the int cast.
                Assert.True(ut.Record());

                ToolUsage usage = Assert.Single(GetToolsUsage());
                Assert.Equal(1, usage.macid);
                Assert.Equal(1, usage.toolid);
                Assert.Equal(4, usage.executed);
                Assert.Equal((int)DateTime.Now.Subtract(new DateTime(2015, 1, 1)).TotalDays, usage.days2015);
            }
        }

        [Fact]
        public void PendingLineIsSentAndItsFileRemoved()
        {
            string folder = TestFiles.NewFolder();
            string pending = Path.Combine(folder, "usagetmp");
            File.WriteAllLines(pending, new[] { "00AA11BB22CC,Generate_ROF,4000,3" });
            using (new UsageService(Port))
            {
                // With the service up, the constructor sends the pending line and deletes the
                // file. The row keeps the line's own days and execution count, not the current
                // ones.
                new UsageTracking("00AA11BB22CC", "Generate_ROF", folder);

                Assert.False(File.Exists(pending));
                ToolUsage usage = Assert.Single(GetToolsUsage());
                Assert.Equal(4000, usage.days2015);
                Assert.Equal(3, usage.executed);
            }
        }

        [Fact]
        public void UsageStatsCountPerToolAndMachineGroup()
        {
            using (new UsageService(Port))
            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = new Uri(Api);
                // The tracker's construction registers machine 1 and tool 1. The posts after it
                // add machine 2 and tool 2.
                UsageTracking ut = new UsageTracking("00AA11BB22CC", "Generate_ROF", TestFiles.NewFolder()); // machine 1, tool 1
                client.PostAsJsonAsync("macaddress", new Macaddress() { MacAddress = "00DD11EE22FF", user = "Gartenix office" }).Wait(); // machine 2
                client.PostAsJsonAsync("tools", new Tools() { name = "Modify_XSections", date = DateTime.Now }).Wait(); // tool 2
                foreach (ToolUsage row in new[] {
                    new ToolUsage() { macid = 1, toolid = 1, days2015 = 100, executed = 2 },
                    new ToolUsage() { macid = 1, toolid = 1, days2015 = 101, executed = 3 },
                    new ToolUsage() { macid = 2, toolid = 1, days2015 = 100, executed = 1 },
                    new ToolUsage() { macid = 2, toolid = 2, days2015 = 100, executed = 5 },
                    new ToolUsage() { macid = 1, toolid = 2, days2015 = 200, executed = 7 },
                    new ToolUsage() { macid = 9, toolid = 1, days2015 = 100, executed = 9 } })
                    client.PostAsJsonAsync("toolsusage", row).Wait();

                // Days 100 to 150 exclude the day-200 row. The macid 9 row is skipped because no
                // machine 9 exists, so tool 1 counts the rows of machines 1, 1 and 2: 3 sessions
                // and 2+3+1 = 6 executions on 2 PCs. Tool 2 counts only machine 2's row: 1
                // session, 5 executions.
                Assert.True(ut.GetUsageStats(3, 100, 150, out string[] names, out int[] nSessions, out int[] nExec, out int[] nPCs, out int nPCsTotal));
                Assert.Equal(new[] { "Generate_ROF", "Modify_XSections" }, names);
                Assert.Equal(new[] { 3, 1 }, nSessions);
                Assert.Equal(new[] { 6, 5 }, nExec);
                Assert.Equal(new[] { 2, 1 }, nPCs);
                Assert.Equal(2, nPCsTotal);

                // The asserts expect the first argument to select machines: group 0 gives only
                // machine 1's rows (2+3 = 5 and 7), group 1 gives machine 2's, and group 2 gives
                // machine 1's session counts again with one PC in total.
                ut.GetUsageStats(0, 0, 1000, out names, out nSessions, out nExec, out nPCs, out nPCsTotal);
                Assert.Equal(new[] { 2, 1 }, nSessions);
                Assert.Equal(new[] { 5, 7 }, nExec);
                ut.GetUsageStats(1, 0, 1000, out names, out nSessions, out nExec, out nPCs, out nPCsTotal);
                Assert.Equal(new[] { 1, 1 }, nSessions);
                ut.GetUsageStats(2, 0, 1000, out names, out nSessions, out nExec, out nPCs, out nPCsTotal);
                Assert.Equal(new[] { 2, 1 }, nSessions);
                Assert.Equal(1, nPCsTotal);
            }
        }

        [Fact]
        public void UsageRowOfAMachineMissingFromTheMiddleIsSkipped()
        {
            UsageTracking ut = new UsageTracking("", "", TestFiles.NewFolder());
            // The lookup is private, so it is reached through reflection and must be an instance
            // method with this exact name.
            MethodInfo lookup = typeof(UsageTracking).GetMethod("GetArrayIndexFromDatabaseIndex", BindingFlags.NonPublic | BindingFlags.Instance);

            // Database id 3 is not in the id array, so the lookup returns -1. Id 5 is at array
            // index 3. This is how rows of unknown machines are skipped.
            Assert.Equal(-1, lookup.Invoke(ut, new object[] { 3, new[] { 1, 2, 4, 5 } }));
            Assert.Equal(3, lookup.Invoke(ut, new object[] { 5, new[] { 1, 2, 4, 5 } }));
        }

        [Fact]
        public void ToolDateIsUpdated()
        {
            using (new UsageService(Port))
            using (HttpClient client = new HttpClient())
            {
                UsageTracking ut = new UsageTracking("00AA11BB22CC", "Generate_ROF", TestFiles.NewFolder());

                client.PostAsJsonAsync(Api + "tools", new Tools() { name = "Modify_XSections", date = new DateTime(2020, 1, 1) }).Wait();

                // UpdateToolDateTime returns true for both the tracker's own tool and another
                // registered tool. Each new date is read back from the tools/{name} endpoint.
                Assert.True(ut.UpdateToolDateTime(new DateTime(2026, 12, 1), "Generate_ROF"));
                Assert.True(ut.UpdateToolDateTime(new DateTime(2026, 12, 2), "Modify_XSections"));

                Tools tool = client.GetAsync(Api + "tools/Generate_ROF").Result.Content.ReadAsAsync<Tools>().Result;
                Assert.Equal(new DateTime(2026, 12, 1), tool.date);
                tool = client.GetAsync(Api + "tools/Modify_XSections").Result.Content.ReadAsAsync<Tools>().Result;
                Assert.Equal(new DateTime(2026, 12, 2), tool.date);
            }
        }
    }
}
