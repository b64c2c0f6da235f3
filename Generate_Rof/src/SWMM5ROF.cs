using System.IO;
using System.Text;
using System.Windows.Forms;

namespace EvnoMex_SWMM5
{
    /// <summary>
    /// SWMM 5's binary runoff interface file, the one SWMM reads with USE RUNOFF in [FILES].
    /// </summary>
    public class SWMM5ROF
    {
        private readonly string _path;
        private readonly int _nSubcatch, _nPollut, _flowUnits, _nSteps;

        /// <param name="flowUnits">0 CFS, 1 GPM, 2 MGD, 3 CMS, 4 LPS, 5 MLD</param>
        public SWMM5ROF(string path, int nSubcatch, int nPollut, int flowUnits, int nSteps)
        {
            _path = path;
            _nSubcatch = nSubcatch;
            _nPollut = nPollut;
            _flowUnits = flowUnits;
            _nSteps = nSteps;
        }

        /// <summary>
        /// Writes the header, then for each step its length and, for each subcatchment, rainfall,
        /// snow depth, evaporation, infiltration, runoff, groundwater flow, groundwater elevation,
        /// soil moisture and a washoff per pollutant. Only the runoff, runoff[s][k], is given (0
        /// past the end of a shorter array); the rest is 0.
        /// </summary>
        public void Write(double stepSeconds, double[][] runoff, ToolStripStatusLabel label, ToolStripProgressBar bar)
        {
            bar.Value = 0;
            bar.Maximum = _nSteps;
            using (BinaryWriter bw = new BinaryWriter(File.Create(_path)))
            {
                bw.Write(Encoding.ASCII.GetBytes("SWMM5-RUNOFF"));
                bw.Write(_nSubcatch);
                bw.Write(_nPollut);
                bw.Write(_flowUnits);
                bw.Write(_nSteps);
                for (int k = 0; k < _nSteps; k++)
                {
                    bw.Write((float)stepSeconds);
                    for (int s = 0; s < _nSubcatch; s++)
                        for (int v = 0; v < 8 + _nPollut; v++)
                            bw.Write(v == 4 && k < runoff[s].Length ? (float)runoff[s][k] : 0f);
                    bar.Value++;
                    if (bar.Value % 100 == 0)
                    {
                        label.Text = "Writing Runoff File: " + ((double)bar.Value / bar.Maximum * 100).ToString("F2") + "%";
                        Application.DoEvents();
                    }
                }
            }
        }
    }
}
