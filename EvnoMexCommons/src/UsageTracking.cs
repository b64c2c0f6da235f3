/*
 * Reports tool usage to an HTTP service and keeps a local csv file as a fallback when the service
 * cannot be reached. The constructor first replays any lines left in that file, then resolves or
 * registers the server ids for this machine's address string and tool name, fetches the build
 * record and reads a version from a local .swidtag file. The caller then sets nExecutions and
 * calls Record, which posts one usage row or, on failure, appends a csv line for the next replay.
 * The other public methods read the address, tool and usage tables to build per-tool statistics,
 * or push a tool date or a build number. Every request blocks on its async task, and the server
 * calls report failure through errorMessage and a false return.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Http;
using System.IO;

namespace EvnoMex
{
    public class UsageTracking
    {
        /// <summary>
        /// Set false in the constructor; when true, the methods show their debug message boxes.
        /// </summary>
        private bool okDebug;
        /// <summary>
        /// Text of the last failure; each failing call overwrites it, while CopyCsvToServer clears
        /// it first and then appends one line per malformed csv line.
        /// </summary>
        public string errorMessage;
        private string macAddress;
        /// <summary>
        /// Server id of the current address; -1 means unresolved, and Record sends nothing unless
        /// it is above -1.
        /// </summary>
        private int macAddressID;
        private string toolName;
        /// <summary>
        /// Server id of the current tool; 0 means unresolved, and Record sends nothing unless it is
        /// above 0.
        /// </summary>
        private byte toolID;
        /// <summary>
        /// Execution count the caller sets before Record; the csv replay overwrites it line by
        /// line, and the constructor resets it to 0 afterwards.
        /// </summary>
        public int nExecutions;

        /// <summary>
        /// Name of the fallback file, combined with csvFileDir into its full path.
        /// </summary>
        private const string csvFileName = "usagetmp";
        private string csvFileDir;

        /// <summary>
        /// Whole days since the reference date in code, stored in each usage row and in each csv
        /// line.
        /// </summary>
        private int daysSince2015;
        private DateTime version;

        #region Build methodes
        /// <summary>
        /// Filled from the Build endpoint in the constructor; it stays null when that request
        /// fails.
        /// </summary>
        private Build _build;
        #endregion

        /// <summary>
        /// Base address for every HttpClient; relative paths such as "tools/" are resolved against
        /// it, so a trailing slash keeps its last path segment.
        /// </summary>
        private string UriBase;


        public UsageTracking(string macAddress0, string toolName0, string csvFileDir0)
        {

            okDebug = false;

            errorMessage = "";
            macAddress = macAddress0;
            toolName = toolName0;
            csvFileDir = csvFileDir0;

            #region OVH Version
            // Default address, replaced below when the application settings provide one under the
            // key read there.
            UriBase = "http://usage-tracking.example/api/";
            #endregion
            // The programs' configuration may point the service at another address.
            UriBase = System.Configuration.ConfigurationManager.AppSettings["UsageTrackingUri"] ?? UriBase;

            // The replay needs UriBase and csvFileDir, so it comes after they are set. It also
            // overwrites the shared fields (ids, day count, executions), which is why the id
            // lookups and the resets below run after it.
            CopyCsvToServer();

            // Each call looks up the id and, if that fails, registers the value and looks it up
            // again; if everything fails the id stays -1 or 0, and Record will only write to the
            // csv file.
            GetAddMacAddressID();
            GetAddToolID();

            string BuildNumber = "";
            string versiontmp = "";

            #region Get BuildNumber using new API
            try
            {
                // Wait() blocks until the request ends; a network failure surfaces as an exception
                // from Wait and lands in the catch below, leaving BuildNumber empty.
                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(UriBase);
                    var response = client.GetAsync("Build");
                    response.Wait();

                    var result = response.Result;
                    if (result.IsSuccessStatusCode)
                    {
                        var readTask = result.Content.ReadAsAsync<Build>();
                        readTask.Wait();

                        _build = readTask.Result;
                        BuildNumber = _build.Number;
                    }
                }
            }
            catch
            {
                BuildNumber = "";
            }
            #endregion

            #region Get Version from .swidtag
            try
            {
                // Only the current directory is searched, and only the first entry returned is
                // read.
                string[] fileEntries = Directory.GetFiles(Environment.CurrentDirectory, "*.swidtag");
                if (fileEntries.Length > 0)//the first one
                {
                    string[] lines = File.ReadAllLines(fileEntries[0]);

                    for (int i = 0; i < lines.Length; i++)
                    {
                        // The value is the text between the first '>' of the line and the next
                        // '<'; for example the line <swid:name id="version_name">abc</swid:name>
                        // yields "abc".
                        if (lines[i].Contains("<swid:name id=\"version_name\">"))
                        {
                            string tmp = lines[i].Substring(lines[i].IndexOf(">") + 1);
                            versiontmp = tmp.Substring(0, tmp.IndexOf("<"));
                            lines = null;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                versiontmp = "";
            }
            #endregion
            // Reset after the replay, which may have left the count of its last replayed line
            // here.
            nExecutions = 0;

            // Computed after the replay for the same reason; TotalDays is truncated, so 30.9
            // elapsed days give 30, and local time is used.
            DateTime t0 = new DateTime(2015, 1, 1);
            daysSince2015 = (int)(DateTime.Now.Subtract(t0).TotalDays);
        }


        /// <summary>
        /// Lookup, then add, then lookup again; the id always comes from a lookup because
        /// AddMacAddressID does not read it from the response. Returns true only when a lookup
        /// succeeded.
        /// </summary>
        private bool GetAddMacAddressID()
        {
            bool result = GetMacAddressID();
            if (!result)
            {
                if (AddMacAddressID()) result = GetMacAddressID();
            }
            return result;
        }
        private bool GetMacAddressID()
        {
            // Reset first so that a failed lookup leaves -1 rather than the id of a previous
            // address, which matters during the csv replay where this runs once per line.
            macAddressID = -1;
            bool result = false;
            // An empty address sends no request and returns false, leaving errorMessage unchanged.
            if (macAddress.Length > 0)
            {
                try
                {
                    using (var client = new HttpClient())
                    {
                        client.BaseAddress = new Uri(UriBase);
                        // The address is appended to the path as given, and the response body is
                        // read as a single Macaddress whose id is stored.
                        var response = client.GetAsync("macaddress/" + macAddress);
                        response.Wait();

                        var test = response.Result;
                        if (test.IsSuccessStatusCode)
                        {
                            var readTask = test.Content.ReadAsAsync<Macaddress>();
                            readTask.Wait();

                            var reading = readTask.Result;
                            macAddressID = reading.id;
                            if (okDebug) MessageBox.Show("MacAddressID= " + macAddressID.ToString(), "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            result = true;
                        }
                        else
                        {
                            errorMessage = "Error during request: " + test.StatusCode.ToString();
                        }
                    }
                }

                catch (Exception ex)
                {
                    errorMessage = "Error: " + ex.Message;
                }
            }
            return result;
        }
        private bool AddMacAddressID()
        {
            bool result = false;
            try
            {
                using (var aclient = new HttpClient())
                {
                    // A new address is registered with a single space as its user.
                    Macaddress macaddress = new Macaddress() { MacAddress = macAddress, user = " " };

                    aclient.BaseAddress = new Uri(UriBase);
                    var response = aclient.PostAsJsonAsync("macaddress", macaddress);
                    response.Wait();

                    var test = response.Result;
                    if (test.IsSuccessStatusCode)
                    {
                        // The body is read and discarded; success is judged by the status code
                        // alone.
                        var readTask = test.Content.ReadAsAsync<Macaddress>();
                        readTask.Wait();

                        result = true;// added
                    }
                    else
                    {
                        errorMessage = "Error during request: " + test.StatusCode.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Error: " + ex.Message;
            }
            return result;
        }


        /// <summary>
        /// Same lookup-add-lookup sequence as GetAddMacAddressID, for the tool name and toolID.
        /// </summary>
        private bool GetAddToolID()
        {
            bool result = GetToolID();
            if (!result)
            {
                if (AddToolID()) result = GetToolID();
            }
            return result;
        }
        private bool GetToolID()
        {
            // Reset to 0 so a failed lookup cannot leave a stale tool id from an earlier csv line.
            toolID = 0;
            bool result = false;
            if (toolName.Length > 0)
            {
                try
                {
                    using (var aclient = new HttpClient())
                    {
                        aclient.BaseAddress = new Uri(UriBase);
                        var response = aclient.GetAsync("tools/" + toolName);
                        response.Wait();

                        var test = response.Result;
                        if (test.IsSuccessStatusCode)
                        {
                            var readTask = test.Content.ReadAsAsync<Tools>();
                            readTask.Wait();

                            var toolreading = readTask.Result;
                            toolID = toolreading.id;
                            // The tool's server date is kept in the version field.
                            version = toolreading.date;
                            if (okDebug) MessageBox.Show("MacAddressID= " + macAddressID.ToString(), "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            result = true;
                        }
                        else
                        {
                            errorMessage = "Error during request: " + test.StatusCode.ToString();
                        }
                    }
                }

                catch (Exception ex)
                {
                    errorMessage = "Error: " + ex.Message;
                }
            }
            return result;
        }

        private bool AddToolID()
        {
            bool result = false;
            try
            {
                using (var aclient = new HttpClient())
                {
                    // New tools are registered with the fixed placeholder date given in code;
                    // UpdateToolDateTime can replace it later.
                    Tools tools = new Tools() { name = toolName, date = new DateTime(1900, 1, 1, 0, 0, 0) };

                    aclient.BaseAddress = new Uri(UriBase);
                    var response = aclient.PostAsJsonAsync("tools", tools);
                    response.Wait();

                    var test = response.Result;
                    if (test.IsSuccessStatusCode)
                    {
                        var readTask = test.Content.ReadAsAsync<Tools>();
                        readTask.Wait();

                        result = true;// added
                    }
                    else
                    {
                        errorMessage = "Error during request: " + test.StatusCode.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Error: " + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Sends a PUT with the given name and date; it does not touch this instance's toolID or
        /// version and returns true only on a success status.
        /// </summary>
        public bool UpdateToolDateTime(DateTime newDate, string ToolName)
        {
            bool result = false;
            try
            {
                using (var aclient = new HttpClient())
                {
                    // The body names the tool given by ToolName.
                    Tools tools = new Tools() { name = ToolName, date = newDate };

                    aclient.BaseAddress = new Uri(UriBase);
                    var response = aclient.PutAsJsonAsync("tools", tools);
                    response.Wait();

                    var test = response.Result;
                    if (test.IsSuccessStatusCode)
                    {
                        var readTask = test.Content.ReadAsAsync<Tools>();
                        readTask.Wait();

                        result = true;// added
                    }
                    else
                    {
                        errorMessage = "Error during request: " + test.StatusCode.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Error: " + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Posts one usage row built from the resolved ids, the day count and nExecutions; on any
        /// failure the same data goes to the csv file instead.
        /// </summary>
        public bool Record()
        {
            bool result = false;

            // The single & evaluates both comparisons but gives the same result as &&; with an
            // unresolved id no request is made and result stays false.
            if (macAddressID > -1 & toolID > 0)
            {

                try
                {
                    using (var aclient = new HttpClient())
                    {
                        ToolUsage toolUsage = new ToolUsage() { macid = macAddressID, toolid = toolID, days2015 = daysSince2015, executed = nExecutions };

                        aclient.BaseAddress = new Uri(UriBase);
                        var response = aclient.PostAsJsonAsync("toolsusage", toolUsage);
                        response.Wait();

                        var test = response.Result;
                        if (test.IsSuccessStatusCode)
                        {
                            var readTask = test.Content.ReadAsAsync<ToolUsage>();
                            readTask.Wait();

                            result = true;
                        }
                        else
                        {
                            errorMessage = "Error during request: " + test.StatusCode.ToString();
                        }
                    }

                }

                catch (Exception ex)
                {
                    errorMessage = "Error: " + ex.Message;
                }
            }

            // The fallback line holds the raw address and tool name rather than ids, so a later
            // replay can resolve them even if they were never registered.
            if (!result) RecordCsv();//if record fails store in file to record later

            return result;
        }

        /// <summary>
        /// Appends one line of four comma-separated fields, for example address AA-BB, tool T, 3000
        /// days and 2 executions give "AA-BB,T,3000,2". A name containing a comma yields more than
        /// four fields, and the replay rejects such a line.
        /// </summary>
        private void RecordCsv()
        {
            try
            {
                // The directory is created on first use so the writer below can open the file.
                if (!Directory.Exists(csvFileDir)) Directory.CreateDirectory(csvFileDir);
                string csvFile = Path.Combine(csvFileDir, csvFileName);
                bool isAppending = File.Exists(csvFile);
                StreamWriter sw = new StreamWriter(csvFile, isAppending);
                string line = macAddress + ',' + toolName + ',' + daysSince2015.ToString() + ',' + nExecutions.ToString();
                sw.WriteLine(line);
                sw.Close();
                if (okDebug) MessageBox.Show("Line= " + line + Environment.NewLine + "Recorded succesfully!", "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                errorMessage = "Error: " + ex.Message;
                if (okDebug) MessageBox.Show(errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Replays saved lines in three phases: read and check each line, post each one through the
        /// normal lookup and Record path, then delete the file if every line went through or
        /// rewrite it with only the failed ones.
        /// </summary>
        private void CopyCsvToServer()
        {
            // Cleared here because the checks below append a message per malformed line.
            errorMessage = "";
            string csvFile = Path.Combine(csvFileDir, csvFileName);
            if (File.Exists(csvFile))
            {
                List<string> csvLines = new List<string>();
                try
                {
                    StreamReader sr = new StreamReader(csvFile);
                    while (!sr.EndOfStream)
                    {
                        string line = sr.ReadLine();
                        if (!string.IsNullOrEmpty(line))
                        {
                            string[] lineFields = line.Split(new char[] { ',' });
                            // A line that does not split into exactly four fields is not kept, and
                            // since the file is later deleted or rewritten from the kept lines
                            // only, it is dropped for good.
                            if (lineFields.Length == 4) csvLines.Add(line);
                            else errorMessage += "Line: '" + line + "' has not 4 comma separated values." + Environment.NewLine;
                        }
                    }
                    sr.Close();
                    if (okDebug) MessageBox.Show(errorMessage + csvLines.Count.ToString() + " lines read succesfully from " + csvFileName, "Debug Info", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                catch (Exception ex)
                {
                    errorMessage = "Error: " + ex.Message;
                    if (okDebug) MessageBox.Show(errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if (csvLines.Count > 0)
                {
                    bool[] deleteLine = new bool[csvLines.Count];
                    int nDeleted = 0;
                    // The loop below writes each line's values into the shared fields that the
                    // lookups and Record read, so the current values are saved for restoring.
                    string currentMacAddress = macAddress;
                    string currentToolName = toolName;
                    for (int i = 0; i < csvLines.Count; i++)
                    {
                        string[] lineFields = csvLines[i].Split(new char[] { ',' });
                        try
                        {
                            macAddress = lineFields[0];
                            toolName = lineFields[1];
                            // A field that is not an integer throws here, and the catch marks the
                            // line to keep.
                            daysSince2015 = int.Parse(lineFields[2]);
                            nExecutions = int.Parse(lineFields[3]);
                            // && stops at the first failure. When Record fails it appends this
                            // line to the csv file again; the rewrite below opens with overwrite,
                            // so those copies are replaced and each failed line remains once.
                            deleteLine[i] = GetAddMacAddressID() && GetAddToolID() && Record();//if succeed, mark line for delettion
                        }
                        catch { deleteLine[i] = false; }//DB error, try next time
                        if (deleteLine[i]) nDeleted++;
                    }
                    // Only the address and tool name are restored; the ids are resolved again and
                    // the day count and executions are reset by the constructor after this
                    // returns.
                    macAddress = currentMacAddress;
                    toolName = currentToolName;
                    // Every kept line was posted, so the file is no longer needed.
                    if (nDeleted == csvLines.Count)
                    {
                        deleteCsvFile();
                    }
                    else
                    {
                        try
                        {
                            // Overwrites the file with the lines not posted, in their original
                            // order.
                            StreamWriter sw = new StreamWriter(csvFile, false);//Overwrite
                            for (int i = 0; i < csvLines.Count; i++)
                            {
                                if (!deleteLine[i])
                                {
                                    sw.WriteLine(csvLines[i]);
                                }
                            }
                            sw.Close();
                            if (okDebug) MessageBox.Show((csvLines.Count - nDeleted).ToString() + " lines left in csv file", "Debug Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (Exception ex)
                        {
                            errorMessage = "Error: " + ex.Message;
                            if (okDebug) MessageBox.Show(errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    // Reached when no line was kept, including when reading threw before any line
                    // was added.
                    deleteCsvFile();
                }
            }
        }

        /// <summary>
        /// Returns false and sets errorMessage when the delete throws; File.Delete does not throw
        /// for a missing file.
        /// </summary>
        private bool deleteCsvFile()
        {
            try
            {
                File.Delete(Path.Combine(csvFileDir, csvFileName));
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = "Error: " + ex.Message;
                if (okDebug) MessageBox.Show(errorMessage, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }


        /// <summary>
        /// Fills three parallel arrays, one entry per returned record at the same index; all three
        /// stay empty when the request fails.
        /// </summary>
        private bool GetMacAddressTable(out int[] mAid, out string[] mAname, out string[] mAuser)
        {
            mAid = new int[] { };
            mAname = new string[] { };
            mAuser = new string[] { };
            bool result = false;

            try
            {
                using (var aclient = new HttpClient())
                {
                    aclient.BaseAddress = new Uri(UriBase);
                    var response = aclient.GetAsync("macaddress");
                    response.Wait();

                    var test = response.Result;
                    if (test.IsSuccessStatusCode)
                    {
                        var readTask = test.Content.ReadAsAsync<Macaddress[]>();
                        readTask.Wait();

                        var macaddress = readTask.Result;
                        mAid = new int[macaddress.Length];
                        mAname = new string[macaddress.Length];
                        mAuser = new string[macaddress.Length];

                        int i = 0;
                        foreach (Macaddress ma in macaddress)
                        {
                            mAid[i] = ma.id;
                            mAname[i] = ma.MacAddress;
                            mAuser[i] = ma.user;
                            i++;
                        }
                        result = true;// added
                    }
                    else
                    {
                        errorMessage = "Error during request: " + test.StatusCode.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Error: " + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Fills parallel id and name arrays in the order returned by the server, empty on failure.
        /// </summary>
        private bool GetToolsTable(out int[] tid, out string[] tname)
        {
            tid = new int[] { };
            tname = new string[] { };
            bool result = false;

            try
            {
                using (var aclient = new HttpClient())
                {
                    aclient.BaseAddress = new Uri(UriBase);

                    var response = aclient.GetAsync("tools");
                    response.Wait();

                    var test = response.Result;
                    if (test.IsSuccessStatusCode)
                    {
                        var readTask = test.Content.ReadAsAsync<Tools[]>();
                        readTask.Wait();

                        var tools = readTask.Result;
                        tid = new int[tools.Length];
                        tname = new string[tools.Length];

                        int i = 0;
                        foreach (Tools t in tools)
                        {
                            tid[i] = t.id;
                            tname[i] = t.name;
                            i++;
                        }
                        result = true;// added
                    }
                    else
                    {
                        errorMessage = "Error during request: " + test.StatusCode.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Error: " + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Fills five parallel arrays from the usage table, one index per row, empty on failure.
        /// </summary>
        private bool GetToolUsageTable(out int[] tUmid, out int[] tUtid, out int[] tUd2015, out int[] tUexe, out int[] tUid)
        {
            tUmid = new int[] { };
            tUtid = new int[] { };
            tUd2015 = new int[] { };
            tUexe = new int[] { };
            tUid = new int[] { };
            bool result = false;

            try
            {
                using (var aclient = new HttpClient())
                {
                    aclient.BaseAddress = new Uri(UriBase);
                    var response = aclient.GetAsync("toolsusage");
                    response.Wait();

                    var test = response.Result;
                    if (test.IsSuccessStatusCode)
                    {
                        var readTask = test.Content.ReadAsAsync<ToolUsage[]>();
                        readTask.Wait();

                        var toolsUsage = readTask.Result;
                        tUmid = new int[toolsUsage.Length];
                        tUtid = new int[toolsUsage.Length];
                        tUd2015 = new int[toolsUsage.Length];
                        tUexe = new int[toolsUsage.Length];
                        tUid = new int[toolsUsage.Length];

                        int i = 0;
                        foreach (ToolUsage t in toolsUsage)
                        {
                            tUmid[i] = t.macid;
                            tUtid[i] = t.toolid;
                            tUd2015[i] = t.days2015;
                            tUexe[i] = t.executed;
                            tUid[i] = t.id;
                            i++;
                        }
                        result = true;// added
                    }
                    else
                    {
                        errorMessage = "Error during request: " + test.StatusCode.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Error: " + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Adds up usage rows whose day count lies in [tUd2015min, tUd2015max], inclusive at both
        /// ends. opMacAddress 0 keeps this machine only, 1 keeps machines whose user starts with
        /// "GARTENIX", 2 keeps the others, and any other value keeps all machines. Results are per
        /// tool and indexed like tname0. nPCsTotal counts machines that used at least one tool.
        /// </summary>
        public bool GetUsageStats(int opMacAddress, int tUd2015min, int tUd2015max, out string[] tname0, out int[] nSessions, out int[] nExec, out int[] nPCs, out int nPCsTotal)
        {
            tname0 = new string[] { };
            nSessions = new int[] { };
            nExec = new int[] { };
            nPCs = new int[] { };
            nPCsTotal = 0;

            // The three tables are fetched in turn and each step runs only if the previous
            // succeeded; until all three succeed every output keeps its empty starting value.
            bool result = GetMacAddressTable(out int[] mAid, out string[] mAname, out string[] mAuser);
            if (result)
            {
                // The flags stay false unless option 1 or 2 is chosen, and only those options read
                // them.
                bool[] mAIsGartenix = new bool[mAid.Length];

                if (opMacAddress == 1 || opMacAddress == 2)//Filter for Gartenix machines
                {
                    // IndexOf returning 0 means the user text starts with the prefix, compared
                    // without regard to case.
                    for (int i = 0; i < mAid.Length; i++) mAIsGartenix[i] = (mAuser[i].IndexOf("GARTENIX", StringComparison.OrdinalIgnoreCase) == 0);
                }

                result = GetToolsTable(out int[] tid, out string[] tname);
                if (result)
                {
                    result = GetToolUsageTable(out int[] tUmid, out int[] tUtid, out int[] tUd2015, out int[] tUexe, out int[] tUid);
                    if (result)
                    {
                        // The outputs are indexed like the tools table, so tname0[j] names the
                        // tool counted in nSessions[j], nExec[j] and nPCs[j].
                        tname0 = tname;
                        nSessions = new int[tname.Length];
                        nExec = new int[tname.Length];
                        nPCs = new int[tname.Length];
                        // Marks each machine and tool pair that had a counted row, so a machine
                        // adds at most one to nPCs for a tool however many rows it has.
                        bool[,] PCUsedTool = new bool[mAid.Length, tname.Length];

                        for (int i = 0; i < tUid.Length; i++)
                        {
                            bool ok = (tUd2015min <= tUd2015[i] && tUd2015[i] <= tUd2015max);
                            if (ok)
                            {
                                // Machine ids are found by a scan that expects mAid in ascending
                                // order; a row whose machine id is absent is skipped.
                                int maID = GetArrayIndexFromDatabaseIndex(tUmid[i], mAid);
                                ok = (maID >= 0);
                                if (ok)
                                {
                                    string sMac = mAname[maID];
                                    bool isGartenix = mAIsGartenix[maID];
                                    // Option 0 compares the stored address text with this
                                    // instance's address, ignoring case.
                                    if (opMacAddress == 0) ok = macAddress.Equals(sMac, StringComparison.OrdinalIgnoreCase);
                                    else if (opMacAddress == 1) ok = isGartenix;
                                    else if (opMacAddress == 2) ok = !isGartenix;
                                    if (ok)
                                    {
                                        // Tool ids are found by binary search, which expects tid
                                        // sorted ascending; unknown tool ids are skipped.
                                        int tID = GetArrayIndexFromDatabaseIndexToolID(tUtid[i], tid);
                                        ok = (tID >= 0);
                                        if (ok)
                                        {
                                            // Each row adds one session and its executed count;
                                            // for example two rows for the same tool with 3 and 4
                                            // executions from one machine give nSessions 2, nExec
                                            // 7 and nPCs 1.
                                            nSessions[tID]++;
                                            nExec[tID] = nExec[tID] + tUexe[i];
                                            PCUsedTool[maID, tID] = true;
                                        }
                                    }
                                }
                            }
                        }

                        // Second pass over the pair flags: every set flag adds one to that tool's
                        // nPCs, and a machine with at least one flag adds one to nPCsTotal.
                        for (int i = 0; i < mAid.Length; i++)
                        {
                            bool toolUsed = false;
                            for (int j = 0; j < tname.Length; j++)
                            {
                                if (PCUsedTool[i, j])
                                {
                                    nPCs[j] = nPCs[j] + 1;
                                    toolUsed = true;
                                }
                            }
                            if (toolUsed) nPCsTotal = nPCsTotal + 1;
                        }
                    }
                }

            }

            return result;
        }


        /// <summary>
        /// Finds the array position that holds DBIndex. It starts the scan at DBIndex-1, assuming
        /// IDs are mostly consecutive from 1, and then walks forward or back. The array must be
        /// sorted ascending. Returns -1 if the ID is not found. For example, ID 5 in {1,2,4,5}
        /// starts at position 3 and returns 3, and ID 3 returns -1.
        /// </summary>
        private int GetArrayIndexFromDatabaseIndex(int DBIndex, int[] DBIndexArray)
        {
            // The start position is clamped into the array, so for ID 9 in an array of length 4
            // the scan starts at position 3.
            int i = DBIndex - 1;
            if (i < 0) i = 0;
            else if (i >= DBIndexArray.Length) i = DBIndexArray.Length - 1;
            // Walks forward past smaller values; running off the end means every value is smaller
            // and the ID is absent.
            while (i < DBIndexArray.Length && DBIndexArray[i] < DBIndex)
                i++;
            if (i >= DBIndexArray.Length) i = -1;
            else while (i >= 0 && DBIndexArray[i] > DBIndex)
                    i--;
            // The walk stops next to the ID, not necessarily on it, so this check turns a miss
            // such as value 2 for ID 3 into -1.
            if (i < 0 || DBIndexArray[i] != DBIndex) i = -1;
            return i;
        }
        private int GetArrayIndexFromDatabaseIndexToolID(int DBIndex, int[] DBIndexArray)
        {
            // binary search : DBIndexArray must be sorted
            int first = 0;
            // For an empty array last is -1, the loop never runs and -1 is returned.
            int last = DBIndexArray.Length - 1;
            while (first <= last)
            {
                // For example 4 in {1,2,4,5}: middle 1 holds 2, so first becomes 2; the next
                // middle is 2, which holds 4 and is returned.
                int middle = (first + last) / 2;
                if (DBIndexArray[middle] < DBIndex) first = middle + 1;
                else if (DBIndexArray[middle] > DBIndex) last = middle - 1;
                else return middle;
            }
            return -1;
        }

        /// <summary>
        /// Reads the version from the .swidtag file the same way the constructor does, except that
        /// lines are trimmed before matching, and sends it with a PUT to the Build endpoint. The
        /// file is read outside the try block, so an I/O exception reaches the caller rather than
        /// errorMessage.
        /// </summary>
        public bool UpdateBuildNumber()
        {
            // The .swidtag is read from a fixed local path; without that folder or a file in it
            // nothing is sent.
            string setupDir = @"L:\VS2019\GartenixToolBox\Setup_GartenixToolBox";
            string[] fileEntries = Directory.Exists(setupDir) ? Directory.GetFiles(setupDir, "*.swidtag") : new string[0];
            if (fileEntries.Length == 0) return false;
            string[] lines = File.ReadAllLines(fileEntries[0]);

            int i = 0;
            // If no line matches, number stays empty and the empty value is still sent.
            string number = "";
            while (i < lines.Length)
            {
                if (lines[i].Trim().Contains("<swid:name id=\"version_name\">"))
                {
                    number = lines[i].Substring(lines[i].IndexOf(">") + 1);
                    number = number.Substring(0, number.IndexOf("<"));
                    break;
                }
                i++;
            }

            bool result = false;
            try
            {
                using (var aclient = new HttpClient())
                {
                    Build build = new Build() { Number = number };

                    aclient.BaseAddress = new Uri(UriBase);
                    var response = aclient.PutAsJsonAsync("Build", build);
                    response.Wait();

                    var test = response.Result;
                    if (test.IsSuccessStatusCode)
                    {
                        var readTask = test.Content.ReadAsAsync<Build>();
                        readTask.Wait();

                        // As elsewhere, the response body is read and discarded; the status code
                        // alone decides the result.
                        result = true;// added
                    }
                    else
                    {
                        errorMessage = "Error during request: " + test.StatusCode.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Error: " + ex.Message;
            }


            return result;

        }
    }
}
