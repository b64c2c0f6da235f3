using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace EvnoMex_SWMM5
{
    /// <summary>
    /// A SWMM 5 input file read into a table per section.
    /// </summary>
    public class SWMM5INP
    {
        /// <summary>
        /// SWMM 5's sections, in the order its editor writes them; the index of a section is its
        /// index in TokensRow, TokensTable and TokensTableDesc.
        /// </summary>
        private static readonly string[] _sections = { "[TITLE]", "[OPTIONS]", "[FILES]", "[EVAPORATION]", "[TEMPERATURE]",
            "[RAINGAGES]", "[SUBCATCHMENTS]", "[SUBAREAS]", "[INFILTRATION]", "[LID_CONTROLS]", "[LID_USAGE]", "[AQUIFERS]",
            "[GROUNDWATER]", "[GWF]", "[SNOWPACKS]", "[JUNCTIONS]", "[OUTFALLS]", "[DIVIDERS]", "[STORAGE]", "[CONDUITS]",
            "[PUMPS]", "[ORIFICES]", "[WEIRS]", "[OUTLETS]", "[XSECTIONS]", "[TRANSECTS]", "[LOSSES]", "[CONTROLS]",
            "[POLLUTANTS]", "[LANDUSES]", "[COVERAGES]", "[LOADINGS]", "[BUILDUP]", "[WASHOFF]", "[TREATMENT]", "[INFLOWS]",
            "[DWF]", "[RDII]", "[HYDROGRAPHS]", "[CURVES]", "[TIMESERIES]", "[PATTERNS]", "[REPORT]", "[TAGS]", "[MAP]",
            "[COORDINATES]", "[VERTICES]", "[POLYGONS]", "[SYMBOLS]", "[LABELS]", "[BACKDROP]", "[PROFILES]", "[ADJUSTMENTS]",
            "[EVENTS]", "[STREETS]", "[INLETS]", "[INLET_USAGE]" };
        /// <summary>
        /// Sections whose last column takes the rest of the row; any other section has as many
        /// columns as its longest row.
        /// </summary>
        private static readonly Dictionary<string, int> _columns = new Dictionary<string, int>()
            { { "[TITLE]", 1 }, { "[OPTIONS]", 2 }, { "[RAINGAGES]", 5 }, { "[TIMESERIES]", 4 } };

        private readonly string _join;
        /// <summary>
        /// Data rows of each section.
        /// </summary>
        public int[] TokensRow;
        public string[][,] TokensTable;
        /// <summary>
        /// Description lines written just above each row, without their ';', or null.
        /// </summary>
        public string[][][] TokensTableDesc;
        /// <summary>
        /// Data rows read in all sections.
        /// </summary>
        public int readCount;

        /// <param name="join">text that joins the tokens of a row that fall into its section's last column</param>
        public SWMM5INP(string join)
        {
            _join = join;
        }

        public int get_ktokens(string section)
        {
            return Array.IndexOf(_sections, section.ToUpper());
        }

        /// <summary>
        /// Reads the file into the tables and returns the version it is taken for, or "" with the
        /// reason added to messages when it is not a SWMM 5 input file.
        /// </summary>
        public string GuessVersion(string folder, string fileName, ref string messages)
        {
            int n = _sections.Length;
            List<string[]>[] rows = new List<string[]>[n];
            List<string[]>[] descs = new List<string[]>[n];
            for (int k = 0; k < n; k++)
            {
                rows[k] = new List<string[]>();
                descs[k] = new List<string[]>();
            }
            readCount = 0;
            try
            {
                int ks = -1;
                List<string> desc = new List<string>();
                foreach (string line0 in File.ReadAllLines(Path.Combine(folder, fileName)))
                {
                    string line = line0.Trim();
                    if (line.StartsWith(";;"))
                        continue;
                    if (line.StartsWith(";"))
                    {
                        desc.Add(line.Substring(1));
                        continue;
                    }
                    // Text after a ';' is a comment.
                    if (line.IndexOf(';') >= 0)
                        line = line.Substring(0, line.IndexOf(';')).Trim();
                    if (line.Length == 0)
                        continue;
                    if (line.StartsWith("["))
                    {
                        ks = get_ktokens(line.Split()[0]);
                        desc.Clear();
                        continue;
                    }
                    if (ks < 0)
                        continue;
                    List<string> tokens = new List<string>();
                    foreach (Match m in Regex.Matches(line, "\"[^\"]*\"|\\S+"))
                        tokens.Add(m.Value.Trim('"'));
                    // A time series row without a date gets an empty date column.
                    if (ks == get_ktokens("[TIMESERIES]") && tokens.Count > 2 && !tokens[1].Contains("/"))
                        tokens.Insert(1, "");
                    rows[ks].Add(tokens.ToArray());
                    descs[ks].Add(desc.Count > 0 ? desc.ToArray() : null);
                    desc.Clear();
                    readCount++;
                }
            }
            catch (Exception ex)
            {
                messages += "Unable to read " + fileName + ": " + ex.Message + Environment.NewLine;
                return "";
            }

            TokensRow = new int[n];
            TokensTable = new string[n][,];
            TokensTableDesc = new string[n][][];
            for (int k = 0; k < n; k++)
            {
                int nc = 1;
                if (_columns.ContainsKey(_sections[k]))
                    nc = _columns[_sections[k]];
                else
                    foreach (string[] row in rows[k])
                        nc = Math.Max(nc, row.Length);
                TokensRow[k] = rows[k].Count;
                TokensTable[k] = new string[rows[k].Count, nc];
                TokensTableDesc[k] = descs[k].ToArray();
                for (int i = 0; i < rows[k].Count; i++)
                    for (int j = 0; j < nc; j++)
                        TokensTable[k][i, j] = j >= rows[k][i].Length ? "" :
                            (j < nc - 1 ? rows[k][i][j] : string.Join(_join, rows[k][i], j, rows[k][i].Length - j));
            }

            int kOpt = get_ktokens("[OPTIONS]");
            for (int i = 0; i < TokensRow[kOpt]; i++)
                if (TokensTable[kOpt][i, 0].Equals("FLOW_UNITS"))
                    return "5";
            messages += fileName + " is not a SWMM 5 input file: its [OPTIONS] section has no FLOW_UNITS." + Environment.NewLine;
            return "";
        }
    }
}
