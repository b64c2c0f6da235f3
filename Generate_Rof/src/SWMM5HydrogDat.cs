using System.IO;

namespace EvnoMex_SWMM5
{
    /// <summary>
    /// Text file of runoff hydrographs: header lines of more than two words, then for each
    /// subcatchment a line with its name alone followed by one "time value" line a step.
    /// </summary>
    public class SWMM5HydrogDat
    {
        private readonly string _path;

        public SWMM5HydrogDat(string path)
        {
            _path = path;
        }

        /// <summary>
        /// Writes the hydrographs of the names given, runoff[s] for names[s], at the times
        /// (k + 1) * stepMinutes in minutes.
        /// </summary>
        public void Write(double stepMinutes, string[] names, double[][] runoff, string flowUnits)
        {
            using (StreamWriter sw = new StreamWriter(_path))
            {
                sw.WriteLine("SWMM5 runoff hydrographs written by Generate_Rof");
                sw.WriteLine("Flow units: " + flowUnits);
                sw.WriteLine("Time in minutes and flow");
                for (int s = 0; s < names.Length; s++)
                {
                    sw.WriteLine(names[s]);
                    // Flows are written as the float values that the .rof file holds, so a .rof
                    // made from this file is the same.
                    for (int k = 0; k < runoff[s].Length; k++)
                        sw.WriteLine(((k + 1) * stepMinutes).ToString() + " " + ((float)runoff[s][k]).ToString("R"));
                }
            }
        }
    }
}
