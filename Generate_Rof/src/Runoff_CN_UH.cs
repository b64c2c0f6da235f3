using EvnoMex_SWMM5;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EvnoMex
{
    /// <summary>
    /// Takes precipitation and returns the hydrograph based on the curve number method and the unit hydrograph method.
    /// </summary>
    internal class Runoff_CN_UH
    {
        /// <summary>
        ///  Curve number and parameter associated.
        /// </summary>
        private double CN, S, lambda, IA;
        /// <summary>
        /// Rainfall time, cumulative rainfall and cumulative rainfall excess, after initial abstraction.
        /// </summary>
        private double[] tr, rc, rec;
        /// <summary>
        /// Peak rate factor (256 or 484 for the traditional approaches); 
        /// Option 0= Standard NRCS (PRF 484), SWFWMD (PRF 256) or Gamma(PRF) Unit Hydrograph; Option 1= Gamma(PRF) Unit Hydrograph from Deletic et al. (1997); other options= Triangular Unit Hydrograph
        /// </summary>
        int PRF, UHoption;
        /// <summary>
        /// String label for the unit hydrograph (may be standard for 484 peak rate factor).
        /// </summary>
        string sUHlabel;
        /// <summary>
        /// Dimensionless time and unit hydrograph rate, and also cumulative hydrograph
        /// </summary>
        private double[] tUH, qUH, qcUH;
        /// <summary>
        /// Time of concentration
        /// </summary>
        private double Tc;
        /// <summary>
        /// Basin area
        /// </summary>
        private double Aft2;
        /// <summary>
        /// Time increments of runoff calculation and runoff output
        /// </summary>
        private double dtRuCal, dtRuOut;
        /// <summary>
        /// Unit hydrograph with time in actual minutes. r for rainfall excess, u for unit hydrograph, q for cumulative and runoff rate.
        /// </summary>
        private double[] tUH1, qcUH1;
        private double[] tr1, rec1, tru1, qruc1, qru1;
        /// <summary>
        /// Once resampled the runoff to dtRu
        /// </summary>
        private double[] truO, qrucO, qruO;
        private double tp, Tp;

        /// <summary>
        /// Constructor for a subcatchment that defines immediately all hydrologics parameters and time series of cumulative and runoff rate
        /// </summary>
        /// <param name="tr0">Vector of times for rainfall series.</param>
        /// <param name="rc0">Vector of cumulative rainfall series.</param>
        /// <param name="CN0">Curve number.</param>
        /// <param name="lambdaOrIA">Fraction of retention that will abstract rainfall, either a ratio or absolute value.</param>
        /// <param name="okIAvalue">True for absolute abstraction value, false for ratio that is divided with retention S.</param>
        /// <param name="PRF0">Peak rate factor for the unit hydrograph, 256 for SWFWMD, 484 for NRCS standards.</param>
        /// <param name="UHoption0">Option of unit hydrograph: 0= NRCS standard for PRF 484, SWFWMD standard for PRF 256, Gamma(PRF) otherwise, 1= Gamma(PRF) Unit Hydrograph from Deletic (1997), other values= Triangular Unit Hydrograph with PRF. </param>
        /// <param name="Tc0">Time of concentration in minutes.</param>
        /// <param name="Aft20">Runoff area in square ft.</param>
        /// <param name="dtRuOut0">Time step in the output set in minutes.</param>
        public Runoff_CN_UH(double[] tr0, double[] rc0, double CN0, double lambdaOrIA, bool okIAvalue, int PRF0, int UHoption0,
            double Tc0, double Aft20, double dtRuOut0)
        {
            // The order matters: routing needs the excess from the first step and the unit
            // hydrograph from the second.
            tr = tr0; rc = rc0;
            GetRainfallExcess_SCS_CN(CN0, lambdaOrIA, okIAvalue);
            GetUH(PRF0, UHoption0);
            RoutingRunoffUH(Tc0, Aft20, dtRuOut0);
        }

        /// <summary>
        /// Method to generate a report in string with details of parameters and computation made.
        /// </summary>
        /// <returns> A string to write to a file or to show to user.</returns>
        public string Report()
        {
            string s = "";
            s += "Method SCS-CN parameters : " + Environment.NewLine;
            s += " Curve Number, CN = " + CN.ToString("0.0") + Environment.NewLine;
            s += " Potential maximum retention or infiltration, S (inches)  = " + S.ToString("0.000") + Environment.NewLine;
            s += " Fraction in Potential maximum retention or infiltration corresponding to the initial abstraction, lambda = " + lambda.ToString("0.000") + Environment.NewLine;
            s += " Initial abstraction, IA (inches) = " + IA.ToString("0.000") + Environment.NewLine;
            s += "Rainfall excess calculation from Method SCS-CN : " + Environment.NewLine;
            s += " Time(min)   RainCumulative(inches)   RainExcessCumulative(inches)" + Environment.NewLine;
            for (long k = 0; k < tr.Length; k++) s += " " + tr[k].ToString("0.00") + "   " +
                    rc[k].ToString("0.0000") + "   " + rec[k].ToString("0.0000") + Environment.NewLine;
            s += sUHlabel + " Unit Hydrograph with Peak Rate Factor = " + PRF.ToString() + Environment.NewLine;
            s += " t/Tp   q/qp   qCumulativeNormalized" + Environment.NewLine;
            for (long k = 0; k < tUH.Length; k++) s += " " + tUH[k].ToString("0.00") + "   " +
                        qUH[k].ToString("0.0000") + "   " + qcUH[k].ToString("0.0000") + Environment.NewLine;
            s += "Other Runoff routing parameters : " + Environment.NewLine;
            s += " Time of concentration, Tc (mmin) = " + Tc.ToString("0.00") + Environment.NewLine;
            s += " Lag time tp = 0.6 * Tc (min) = " + tp.ToString("0.00") + Environment.NewLine;
            s += " Time to peak, Tp (min) = " + Tp.ToString("0.00") + Environment.NewLine;
            s += " Basin Area (ft2)= " + Aft2.ToString("0") + Environment.NewLine;
            s += " Runoff calculation time step (min) = " + dtRuCal.ToString("0.00") + Environment.NewLine;
            s += " Runoff output time step (min) = " + dtRuOut.ToString("0.00") + Environment.NewLine;
            s += "Runoff calculation from Unit Hydrograph : " + Environment.NewLine;
            s += " TimeUH(min)   NormalizedCumulativeUH   TimeRain(min)   RainExcessCumulative(inches)   TimeRunoff(min)   RunoffCumulative(inches)   RunoffRate(cfs)" + Environment.NewLine;
            // Rows run the full runoff length. Shorter columns are padded with the runoff time or
            // their last cumulative value.
            for (long k = 0; k < tru1.Length; k++) s += " " + (k < tUH1.Length ? tUH1[k].ToString("0.00") : tru1[k].ToString("0.00")) + "   " +
                    (k < qcUH1.Length ? qcUH1[k].ToString("0.0000") : qcUH1[qcUH1.Length - 1].ToString("0.0000")) + "   " +
                    (k < tr1.Length ? tr1[k].ToString("0.00") : tru1[k].ToString("0.00")) + "   " +
                    (k < rec1.Length ? rec1[k].ToString("0.0000") : rec1[rec1.Length - 1].ToString("0.0000")) + "   " +
                    tru1[k].ToString("0.00") + "   " + qruc1[k].ToString("0.0000") + "   " + qru1[k].ToString("0.000") + Environment.NewLine;
            if (dtRuCal != dtRuOut)
            {
                s += "Output Runoff : " + Environment.NewLine;
                s += " TimeRunoff(min)   RunoffCumulative(inches)   RunoffRate(cfs)" + Environment.NewLine;
                for (long k = 0; k < truO.Length; k++) s += " " + truO[k].ToString("0.00") + "   " +
                        qrucO[k].ToString("0.0000") + "   " + qruO[k].ToString("0.000") + Environment.NewLine;
            }
            return s;
        }
        /// <summary>
        /// Method to generate a report in string with details of parameters and computation made.
        /// </summary>
        /// <param name="_logfile">A writer for the output file.</param>
        /// <param name="subName">Subcatchment name.</param>
        /// <param name="label">Status label to report progress.</param>
        /// <param name="bar">Progress bar to report progress.</param>
        public void Report(Log _logfile, string subName, ToolStripStatusLabel label, ToolStripProgressBar bar)
        {
            bar.Value = 0;
            // The maximum counts every table row written below, so bar.Value ends exactly at
            // Maximum.
            bar.Maximum = tr.Length + tUH.Length + tru1.Length + (dtRuCal != dtRuOut ? truO.Length : 0);
            // Keeps the status text after its first period, which is shown again after each
            // percentage.
            string sPath = label.Text.Substring(label.Text.IndexOf(".") + 1);
            _logfile.WriteLine("Subcatchment: " + subName);
            _logfile.WriteLine("Method SCS-CN parameters : ");
            _logfile.WriteLine(" Curve Number, CN = " + CN.ToString("0.0"));
            _logfile.WriteLine(" Potential maximum retention or infiltration, S (inches)  = " + S.ToString("0.000"));
            _logfile.WriteLine(" Fraction in Potential maximum retention or infiltration corresponding to the initial abstraction, lambda = " + lambda.ToString("0.000"));
            _logfile.WriteLine(" Initial abstraction, IA (inches) = " + IA.ToString("0.000"));
            _logfile.WriteLine("Rainfall excess calculation from Method SCS-CN : ");
            _logfile.WriteLine(" Time(min)   RainCumulative(inches)   RainExcessCumulative(inches)");
            for (long k = 0; k < tr.Length; k++)
            {
                _logfile.WriteLine(" " + tr[k].ToString("0.00") + "   " +
                        rc[k].ToString("0.0000") + "   " + rec[k].ToString("0.0000"));
                bar.Value++;
                if (bar.Value % 10 == 0)
                {
                    // The label is updated every 10 rows, and DoEvents lets the form repaint
                    // during long reports.
                    label.Text = "Writing Report: " + ((double)bar.Value / bar.Maximum * 100).ToString("F2") + "% " + sPath; Application.DoEvents();
                }
            }
            _logfile.WriteLine(sUHlabel + " Unit Hydrograph with Peak Rate Factor = " + PRF.ToString());
            _logfile.WriteLine(" t/Tp   q/qp   qCumulativeNormalized");
            for (long k = 0; k < tUH.Length; k++)
            {
                _logfile.WriteLine(" " + tUH[k].ToString("0.00") + "   " +
                        qUH[k].ToString("0.0000") + "   " + qcUH[k].ToString("0.0000"));
                bar.Value++;
                if (bar.Value % 10 == 0)
                {
                    label.Text = "Writing Report: " + ((double)bar.Value / bar.Maximum * 100).ToString("F2") + "% " + sPath; Application.DoEvents();
                }
            }
            _logfile.WriteLine("Other Runoff routing parameters : ");
            _logfile.WriteLine(" Time of concentration, Tc (mmin) = " + Tc.ToString("0.00"));
            _logfile.WriteLine(" Lag time tp = 0.6 * Tc (min) = " + tp.ToString("0.00"));
            _logfile.WriteLine(" Time to peak, Tp (min) = " + Tp.ToString("0.00"));
            _logfile.WriteLine(" Basin Area (ft2)= " + Aft2.ToString("0"));
            _logfile.WriteLine(" Runoff calculation time step (min) = " + dtRuCal.ToString("0.00"));
            _logfile.WriteLine(" Runoff output time step (min) = " + dtRuOut.ToString("0.00"));
            _logfile.WriteLine("Runoff calculation from Unit Hydrograph : ");
            _logfile.WriteLine(" TimeUH(min)   NormalizedCumulativeUH   TimeRain(min)   RainExcessCumulative(inches)   TimeRunoff(min)   RunoffCumulative(inches)   RunoffRate(cfs)");
            for (long k = 0; k < tru1.Length; k++)
            {
                _logfile.WriteLine(" " + (k < tUH1.Length ? tUH1[k].ToString("0.00") : tru1[k].ToString("0.00")) + "   " +
                        (k < qcUH1.Length ? qcUH1[k].ToString("0.0000") : qcUH1[qcUH1.Length - 1].ToString("0.0000")) + "   " +
                        (k < tr1.Length ? tr1[k].ToString("0.00") : tru1[k].ToString("0.00")) + "   " +
                        (k < rec1.Length ? rec1[k].ToString("0.0000") : rec1[rec1.Length - 1].ToString("0.0000")) + "   " +
                        tru1[k].ToString("0.00") + "   " + qruc1[k].ToString("0.0000") + "   " + qru1[k].ToString("0.000"));
                bar.Value++;
                if (bar.Value % 10 == 0)
                {
                    label.Text = "Writing Report: " + ((double)bar.Value / bar.Maximum * 100).ToString("F2") + "% " + sPath; Application.DoEvents();
                }
            }
            if (dtRuCal != dtRuOut)
            {
                _logfile.WriteLine("Output Runoff : ");
                _logfile.WriteLine(" TimeRunoff(min)   RunoffCumulative(inches)   RunoffRate(cfs)");
                for (long k = 0; k < truO.Length; k++)
                {
                    _logfile.WriteLine(" " + truO[k].ToString("0.00") + "   " + qrucO[k].ToString("0.0000") + "   " + qruO[k].ToString("0.000"));
                    bar.Value++;
                    if (bar.Value % 10 == 0)
                    {
                        label.Text = "Generating Report for Sub " + subName + ": " + ((double)bar.Value / bar.Maximum * 100).ToString("F2") + "%"; Application.DoEvents();
                    }
                }
            }
        }
        /// <summary>
        /// Method to generate a report in string with details of parameters and computation made.
        /// </summary>
        /// <param name="_logfile">A writer for the output file.</param>
        /// <param name="subName">Subcatchment name.</param>
        public void Report(Log _logfile, string subName)
        {
            _logfile.WriteLine("Subcatchment: " + subName);
            _logfile.WriteLine("Method SCS-CN parameters : ");
            _logfile.WriteLine(" Curve Number, CN = " + CN.ToString("0.0"));
            _logfile.WriteLine(" Potential maximum retention or infiltration, S (inches)  = " + S.ToString("0.000"));
            _logfile.WriteLine(" Fraction in Potential maximum retention or infiltration corresponding to the initial abstraction, lambda = " + lambda.ToString("0.000"));
            _logfile.WriteLine(" Initial abstraction, IA (inches) = " + IA.ToString("0.000"));
            _logfile.WriteLine("Rainfall excess calculation from Method SCS-CN : ");
            _logfile.WriteLine(" Time(min)   RainCumulative(inches)   RainExcessCumulative(inches)");
            for (long k = 0; k < tr.Length; k++)
            {
                _logfile.WriteLine(" " + tr[k].ToString("0.00") + "   " +
                        rc[k].ToString("0.0000") + "   " + rec[k].ToString("0.0000"));
            }
            _logfile.WriteLine(sUHlabel + " Unit Hydrograph with Peak Rate Factor = " + PRF.ToString());
            _logfile.WriteLine(" t/Tp   q/qp   qCumulativeNormalized");
            for (long k = 0; k < tUH.Length; k++)
            {
                _logfile.WriteLine(" " + tUH[k].ToString("0.00") + "   " +
                        qUH[k].ToString("0.0000") + "   " + qcUH[k].ToString("0.0000"));
            }
            _logfile.WriteLine("Other Runoff routing parameters : ");
            _logfile.WriteLine(" Time of concentration, Tc (mmin) = " + Tc.ToString("0.00"));
            _logfile.WriteLine(" Lag time tp = 0.6 * Tc (min) = " + tp.ToString("0.00"));
            _logfile.WriteLine(" Time to peak, Tp (min) = " + Tp.ToString("0.00"));
            _logfile.WriteLine(" Basin Area (ft2)= " + Aft2.ToString("0"));
            _logfile.WriteLine(" Runoff calculation time step (min) = " + dtRuCal.ToString("0.00"));
            _logfile.WriteLine(" Runoff output time step (min) = " + dtRuOut.ToString("0.00"));
            _logfile.WriteLine("Runoff calculation from Unit Hydrograph : ");
            _logfile.WriteLine(" TimeUH(min)   NormalizedCumulativeUH   TimeRain(min)   RainExcessCumulative(inches)   TimeRunoff(min)   RunoffCumulative(inches)   RunoffRate(cfs)");
            for (long k = 0; k < tru1.Length; k++)
            {
                _logfile.WriteLine(" " + (k < tUH1.Length ? tUH1[k].ToString("0.00") : tru1[k].ToString("0.00")) + "   " +
                        (k < qcUH1.Length ? qcUH1[k].ToString("0.0000") : qcUH1[qcUH1.Length - 1].ToString("0.0000")) + "   " +
                        (k < tr1.Length ? tr1[k].ToString("0.00") : tru1[k].ToString("0.00")) + "   " +
                        (k < rec1.Length ? rec1[k].ToString("0.0000") : rec1[rec1.Length - 1].ToString("0.0000")) + "   " +
                        tru1[k].ToString("0.00") + "   " + qruc1[k].ToString("0.0000") + "   " + qru1[k].ToString("0.000"));
            }
            if (dtRuCal != dtRuOut)
            {
                _logfile.WriteLine("Output Runoff : ");
                _logfile.WriteLine(" TimeRunoff(min)   RunoffCumulative(inches)   RunoffRate(cfs)");
                for (long k = 0; k < truO.Length; k++)
                {
                    _logfile.WriteLine(" " + truO[k].ToString("0.00") + "   " + qrucO[k].ToString("0.0000") + "   " + qruO[k].ToString("0.000"));
                }
            }
        }
        /// <summary>
        /// Method to obtain the resulting rainfall excess from the cumulative rainfall distribution.
        /// </summary>
        /// <param name="CN0">Curve number.</param>
        /// <param name="lambdaOrIA">Fraction of retention that will abstract rainfall, either a ratio or absolute value.</param>
        /// <param name="okIAvalue">True for absolute abstraction value, false for ratio that is divided with retention S.</param>
        public void GetRainfallExcess_SCS_CN(double CN0, double lambdaOrIA, bool okIAvalue)
        {
            CN = CN0;
            // CN is held within 1 to 100, so S = 1000/CN - 10 stays between 0 and 990 inches. CN
            // 100 gives S = 0.
            if (CN < 1) CN = 1;
            else if (CN > 100) CN = 100;
            // For example, CN 80 gives S = 2.5 inches, and lambda 0.2 then gives IA = 0.5 inches.
            S = 1000.0 / CN - 10.0;
            if (okIAvalue)
            {
                IA = lambdaOrIA;
                // With CN at 100, S is zero, so this division gives infinity or NaN for lambda.
                lambda = IA / S;
            }
            else
            {
                lambda = lambdaOrIA;
                IA = lambda * S;
            }
            long n = rc.Length;
            rec = new double[n];
            for (long k = 0; k < n; k++)
            {
                double r = rc[k];
                double A = r - IA;
                // Rain that has not passed the initial abstraction gives no excess, and clamping A
                // also keeps A + S from going negative.
                if (A < 0) A = 0;
                // A^2/(A+S): for example, rain 2.0 in, IA 0.5 and S 2.5 give A 1.5 and an excess
                // of 2.25/4.0 = 0.5625 in.
                double rainex = A * A / (A + S);
                rec[k] = rainex;
            }
        }
        /// <summary>
        /// Method to transform rainfall excess into runoff at the output of the unit hydrograph multiplying cumulative unit hydrograph with cumulative rainfall excess. It determines the resulting hydrograph.
        /// </summary>
        /// <param name="Tc0">Time of concentration in minutes.</param>
        /// <param name="Aft20">Runoff area in square ft.</param>
        /// <param name="dtRuOut0">Time step in the output set in minutes.</param>
        public void RoutingRunoffUH(double Tc0, double Aft20, double dtRuOut0)
        {
            Tc = Tc0;
            Aft2 = Aft20;
            dtRuOut = dtRuOut0;
            dtRuCal = dtRuOut0;
            // The calculation step is halved until it is at most 0.17 Tc. For example, a 5 min
            // output step with Tc 10 min gives 2.5 then 1.25 min.
            while (dtRuCal > 0.17 * Tc)
                dtRuCal = dtRuCal / 2;
            tp = 0.6 * Tc;
            // Tp adds half a calculation step to the lag time, so halving dtRuCal to fit Tc also
            // moves the peak time slightly.
            Tp = tp + dtRuCal / 2; //Xing, D. (2011), which is consistent with Cleveland et al (1994) 

            double[] t = Math1D.MultFactor(tUH, Tp);
            // The dimensionless unit hydrograph is scaled by Tp into minutes and then put on the
            // same dtRuCal grid as the rain, which the convolution needs.
            qcUH1 = resampleEquidistantCumDist(t, qcUH, dtRuCal, out tUH1);
            rec1 = resampleEquidistantCumDist(tr, rec, dtRuCal, out tr1);
            // The runoff time axis is as long as the rain and unit-hydrograph axes together,
            // giving room for the tail of the last rain step.
            tru1 = Math1D.Linspace(0, dtRuCal, tr1.Length + tUH1.Length, true);
            double[] qc1 = new double[tru1.Length];
            // This is a discrete convolution of rainfall-excess increments with unit-hydrograph
            // increments. Index i + j stays below tr1.Length + tUH1.Length, which is the length of
            // tru1 and qc1.
            for (int i = 1; i < tr1.Length; i++)
                for (int j = 1; j < qcUH1.Length; j++)
                    qc1[i + j] += (rec1[i] - rec1[i - 1]) * (qcUH1[j] - qcUH1[j - 1]);
            // qc1[0] is never filled and FindCumDistFromInc starts at index 1, so cumulative
            // runoff always starts at zero.
            qruc1 = FindCumDistFromInc(qc1, false);
            qru1 = FindFreqFromCumDist(dtRuCal, qruc1);
            // This turns inches per minute over the area in ft2 into cfs: divide by 12 for feet,
            // then by 60 for seconds.
            qru1 = Math1D.MultFactor(qru1, Aft2 / 12.0 / 60);
            if (dtRuCal == dtRuOut)
            {
                // With equal steps the output arrays share the calculation arrays, so a change to
                // one shows in the other.
                truO = tru1; qrucO = qruc1; qruO = qru1;
            } else 
            {
                // A cumulative curve is resampled rather than rates, so the runoff volume carries
                // over to the coarser output step.
                qrucO = resampleEquidistantCumDist(tru1, qruc1, dtRuOut, out truO);
                qruO = FindFreqFromCumDist(dtRuOut, qrucO);
                qruO = Math1D.MultFactor(qruO, Aft2 / 12.0 / 60);
            }
        }
        /// <summary>
        /// Method to get the runoff hydrograph time.
        /// </summary>
        /// <returns>Elapsed time in minutes.</returns>
        public double[] GetRunoffTimeSteps()
        {
            return truO;
        }
        /// <summary>
        /// Method to get the runoff hydrograph flows.
        /// </summary>
        /// <returns>Flows in cubic feet per second (cfs).</returns>
        public double[] GetRunoffRate()
        {
            return qruO;
        }
        /// <summary>
        /// Method to select a unit hydrograph.
        /// </summary>
        /// <param name="PRF0">Peak rate factor for the unit hydrograph, 256 for SWFWMD, 484 for NRCS standards.</param>
        /// <param name="UHoption0">Option of unit hydrograph: 0= NRCS standard for PRF 484, SWFWMD standard for PRF 256, Gamma(PRF) otherwise, 1= Gamma(PRF) Unit Hydrograph from Deletic (1997), other values= Triangular Unit Hydrograph with PRF. </param>
        public void GetUH(int PRF0, int UHoption0)
        {
            PRF = PRF0; UHoption = UHoption0;
            // The tabulated NRCS and SWFWMD curves are used only for option 0 with exactly PRF 484
            // or 256. Any other PRF under option 0 falls through to the gamma curve.
            if (UHoption == 0 && PRF == 484)
            {
                GetStandardNRCSUnitHydrograph(out tUH, out qUH);
                sUHlabel = "Standard NRCS";
            }
            else if (UHoption == 0 && PRF == 256)
            {
                GetSWFWMDUnitHydrograph(out tUH, out qUH);
                sUHlabel = "SWFWMD";
            } else if (UHoption == 0 || UHoption == 1)
            {
                GetGammaUnitHydrographFromPeakRateFactor(PRF, 10, out tUH, out qUH);
                sUHlabel = "Gamma";
            } else
            {
                GetTriangularUnitHydrographFromPeakRateFactor(PRF, 10, out tUH, out qUH);
                sUHlabel = "Triangular";
            }
            // The cumulative unit hydrograph is normalized to end at 1, so routing keeps the
            // rainfall-excess volume whatever the area under qUH.
            qcUH = FindCumFromFreqDist(tUH, qUH, true);
        }
        /// <summary>
        /// Method to check immediately that gamma distribution is tabled.
        /// </summary>
        /// <param name="PRFin"> Peak rate factor input.</param>
        /// <param name="PRF1"> Lower level of Peak rate factor from which to interpolate.</param>
        /// <param name="PRF2"> Upper level of Peak rate factor from which to interpolate.</param>
        /// <returns> True for hitting the nominal value, and false for interpolating or overpassing the limitations .</returns>
        public static bool CheckGammaPeakRateFactorWithUnitHydrograph(int PRFin, out int PRF1, out int PRF2)
        {
            int[] prfs = new int[] { 100, 150, 200, 250, 300, 350, 400, 450, 500, 550, 600 };
            int i = 0;
            while (i + 1 < prfs.Length-1 && PRFin > prfs[i + 1]) i++;
            PRF1 = prfs[i]; PRF2 = prfs[i + 1];
            // True only when the PRF equals a value in the table. Values between steps or outside
            // the range return false.
            return PRFin == PRF1 || PRFin == PRF2;
        }
        /// <summary>
        /// Method to get the Gamma distribution from the unit hydrograph given a peak rate factor. 
        /// Output is in given intervals.
        /// </summary>
        /// <param name="PRFin">Peak rate factor input.</param>
        /// <param name="t">Dimensionless times.</param>
        /// <param name="q">Unit hydrograph.</param>
        /// <returns>True for success, false for error.</returns>
        public static bool GetGammaUnitHydrographFromPeakRateFactor(int PRFin, out double[] t, out double[] q)
        {
            t = new double[0];
            q = new double[0];
            if (!CheckGammaPeakRateFactorWithUnitHydrograph(PRFin, out int PRF1, out int PRF2))
                return false;
            else
            {
                int i;
                if (100 <= PRFin && PRFin <= 350)
                {
                    // This picks a column of Gamma350-100.csv from the PRF, for example PRF 350
                    // gives column 2 and PRF 100 gives column 7. The file path is relative to the
                    // working directory.
                    int i1 = 9 - PRFin / 50;
                    if (!ReadCsvFile("Gamma350-100.csv", 1, i1, out t, out q)) return false;
                }
                else if (400 <= PRFin && PRFin <= 600)
                {
                    // For example, PRF 600 gives column 2 and PRF 400 gives column 6 of
                    // Gamma600-400.csv.
                    int i1 = 14 - PRFin / 50;
                    if (!ReadCsvFile("Gamma600-400.csv", 1, i1, out t, out q)) return false;
                }
                else return false;
                i = q.Length - 1;
                while (q[i] == 0) i--; i++;
                if (i < q.Length - 1)
                {
                    t = Math1D.ReDim(t, i + 1);
                    q = Math1D.ReDim(q, i + 1);
                }
                return true;
            }
        }
        /// <summary>
        /// Method to get the Gamma distribution from the unit hydrograph given a Peak Rate Factor. Output can be
        /// in any dt, but will be progressive, not awaiting for higher or lower values.
        /// </summary>
        /// <param name="PRFin">Peak rate factor input.</param>
        /// <param name="ndt">Subdivision of observed dt to offer.</param>
        /// <param name="t">Dimensionless times.</param>
        /// <param name="q">Unit hydrograph.</param>
        public static void GetGammaUnitHydrographFromPeakRateFactor(int PRFin, int ndt, out double[] t, out double[] q)
        {
            double Tr, r;
            // Tr is the PRF scaled to a ratio, for example PRF 484 gives Tr of about 0.75.
            Tr = PRFin / 645.33; //Eq. 6 Deletic, Fletcher, & Peters, 1997)
            r = 0.045 + Tr * (0.5 + Tr * (5.6 + 0.3 * Tr)); //Eq. 5 Deletic, Fletcher, & Peters, 1997)
            List<double> tL = new List<double>() { 0 };
            List<double> qL = new List<double>() { 0 };
            double invndt = 1.0 / ndt;
            double t0 = 0, q0 = 0;
            // The t0 == 0 test makes the loop run at least once. Ordinates are added in steps of
            // 1/ndt until the curve falls to 1e-5 or below.
            while (t0 == 0 || q0 > 0.00001)
            {
                t0 = t0 + invndt;
                // (t e^(1-t))^r reaches its peak of 1 at t = 1, so the dimensionless time to peak
                // is 1.
                q0 = Math.Pow(Math.Exp(1.0 - t0) * t0, r);
                tL.Add(t0); qL.Add(q0);
            }
            t = tL.ToArray(); q = qL.ToArray();
        }
        /// <summary>
        /// Standard Unit Hydrograph. For which peak rate factor is 484.
        /// </summary>
        /// <param name="t">time/peak or time in hours, for 484 PRF (Peak rate factor).</param>
        /// <param name="q">unit hydrograph for the given time.</param>
        public static void GetStandardNRCSUnitHydrograph(out double[] t, out double[] q)
        {
            // Times are in units of time to peak and the rates are in units of peak rate. The peak
            // of 1 is at t = 1.
            t = new double[]{ 0.000,0.100,0.200,0.300,0.400,0.500,0.600,0.700,0.800,0.900,1.000,1.100,1.200,1.300,1.400,1.500,
                1.600,1.700,1.800,1.900,2.000,2.200,2.400,2.600,2.800,3.000,3.200,3.400,3.600,3.800,4.000,4.500,5.000 };
            q = new double[]{ 0.000,0.0300,0.1000,0.190,0.310,0.470,0.660,0.820,0.930,0.990,1.000,0.990,0.930,0.860,0.780,
                0.68,0.560,0.460,0.390,0.330,0.280,0.207,0.147,0.107,0.077,0.055,0.04,0.029,0.021,0.015,0.011,0.005,0         };
        }
        /// <summary>
        /// SWFWMD Unit Hydrograph. For which peak rate factor is 256.
        /// </summary>
        /// <param name="t">time/peak, for 256 PRF (Peak rate factor).</param>
        /// <param name="q">unit hydrograph for the given time.</param>
        public static void GetSWFWMDUnitHydrograph(out double[] t, out double[] q)
        {
            // This table has a 0.2 step and a tail out to 9 Tp, longer than the 5 Tp of the 484
            // table.
            t = new double[] {
                0.000,0.200,0.400,0.600,0.800,1.000,1.200,1.400,1.600,1.800,2.000,2.200,2.400,2.600,2.800,3.000,3.200,3.400,
                3.600,3.800,4.000,4.200,4.400,4.600,4.800,5.000,5.200,5.400,5.600,5.800,6.000,6.200,6.400,6.600,6.800,7.000,
                7.200,7.400,7.600,7.800,8.000,8.200,8.400,8.600,8.800,9.000 };
            q = new double[] {
                0.000,0.150,0.320,0.600,0.930,1.000,0.960,0.880,0.780,0.690,0.590,0.520,0.480,0.430,0.390,0.350,0.320,0.290,
                0.260,0.230,0.210,0.200,0.190,0.180,0.170,0.160,0.150,0.140,0.130,0.120,0.110,0.100,0.090,0.080,0.070,0.060,
                0.050,0.045,0.040,0.035,0.030,0.025,0.020,0.015,0.010,0.000 };
        }
        /// <summary>
        /// Columns are 1-based. Any read or parse failure returns false with empty arrays, and
        /// parsing follows the current culture.
        /// </summary>
        public static bool ReadCsvFile(string FN, int C1, int C2, out double[] V1, out double[] V2)
        {
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(FN);
                List<double> lV1 = new List<double>();
                List<double> lV2 = new List<double>();
                while (!sr.EndOfStream)
                {
                    var line = sr.ReadLine();
                    var values = line.Split(',');
                    lV1.Add(double.Parse(values[C1 - 1]));
                    lV2.Add(double.Parse(values[C2 - 1]));
                }
                V1 = lV1.ToArray();
                V2 = lV2.ToArray();
                sr.Close();
                return true;
            }
            catch
            {
                sr?.Close();
                V1 = new double[0];
                V2 = new double[0];
                return false;
            }
        }
        public static bool WriteCsvFile(string FN, double[] V1, double[] V2, double[] V3)
        {
            try
            {
                StreamWriter sw = new StreamWriter(FN);
                for (int i = 0; i < V1.Length; i++)
                    sw.WriteLine(V1[i].ToString() + "," + V2[i].ToString() + (V3 == null ? "" : "," + V3[i].ToString()));
                sw.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Triangular unit hydrograph
        /// </summary>
        /// <param name="PRFin">Peak rate factor input.</param>
        /// <param name="ndt">Subdivision of the dimensionless unit time.</param>
        /// <param name="t">Dimensionless times.</param>
        /// <param name="q">Unit hydrograph.</param>
        /// <returns>Percentage error of the discretized area against the triangle area.</returns>
        public static double GetTriangularUnitHydrographFromPeakRateFactor(int PRFin, int ndt, out double[] t, out double[] q)
        {
            // The triangle base ends at Tp, in units of time to peak. For example, PRF 484 gives
            // 2.67 and PRF 256 gives about 5.05.
            double Tp = (484.0 / PRFin) * 2.67; //dimensionless time based on the SWFWMD standard
            double dt = 1.0 /ndt; //dimensionless time step the standard
            // One extra point holds t = 0, and the last point reaches or passes the end of the
            // base.
            int n = (int)Math.Ceiling(Tp / dt) + 1;
            t = new double[n]; q = new double[n];
            double t0 = 0.0, t1 = 1.0, t2 = Tp;
            double q0 = 0.0, q1 = 1.0, q2 = 0.0;
            double sumDist = 0, triArea, ePerc;
            for (int i = 1; i < t.Length; i++)
            {
                t[i] = t[i - 1] + dt;
                if (t[i] < t1) q[i] = (t[i] - t0) / (t1 - t0) * (q1 - q0) + q0;
                else if (t[i] < t2) q[i] = (t[i] - t1) / (t2 - t1) * (q2 - q1) + q1;
                else q[i] = 0;
                sumDist += dt * (q[i] + q[i - 1]) / 2;
            }
            triArea = (t1 - t0) * (q0 + q1) / 2 + (t2 - t1) * (q1 + q2) / 2;
            // Returns the percent by which the trapezoid sum differs from the exact triangle area.
            // The ordinates themselves stay unchanged.
            ePerc = (sumDist - triArea) / triArea * 100;
            return ePerc;
        }
        /// <summary>
        /// Method to get cumulative distribution from frequency distribution.
        /// </summary>
        /// <param name="t">independent variable time, can be in inverse values</param>
        /// <param name="q">dependent variable, likely hydrograph</param>
        /// <param name="okNormalize">To force normalization or not to after the conversion</param>
        /// <returns>cumulative series normalized in case demanded</returns>
        public static double[] FindCumFromFreqDist(double[] t, double[] q, bool okNormalize)
        {
            double[] Qc = new double[q.Length];
            for (int i = 1; i < Qc.Length; i++)
                Qc[i] = Qc[i - 1] + (t[i] - t[i - 1]) * (q[i] + q[i - 1]) / 2;
            if (okNormalize) Qc = NormalizeCumDist(Qc);
            return Qc;
        }
        /// <summary>
        /// Method to resample hydrological curves: rainfall or runoff, or any cumulative curve around
        /// constant time increments.
        /// </summary>
        /// <param name="t">independent, increasing variable, consecutive and 2 at least</param>
        /// <param name="qc">cumulative dependent variable</param>
        /// <param name="dt">constant time interval to resample hydrological curve</param>
        /// <param name="t1">returned dependent variable on which resampling is carried out.</param>
        /// <returns>returns cumulative resampled hydrological curve</returns>
        public static double[] resampleEquidistantCumDist(double[] t, double[] qc, double dt, out double[] t1)
        {
            double dur = t[t.Length - 1] - t[0];
            // The new grid covers the whole duration, so the last point may go past the final time
            // by up to one dt.
            int n = (int)Math.Ceiling(dur / dt) + 1;
            t1 = Math1D.Linspace(t[0], dt, n);
            double[] qc1 = Math1D.Resampling(qc, t, t1, dur, dur);
            return qc1;
        }
        /// <summary>
        /// Method to resample hydrological curves: rainfall or runoff, or any cumulative curve
        /// at given times.
        /// </summary>
        /// <param name="t">independent, increasing variable, consecutive and 2 at least</param>
        /// <param name="qc">cumulative dependent variable</param>
        /// <param name="t1">variable on which resampling is carried out.</param>
        /// <returns>returns cumulative resampled hydrological curve</returns>
        public static double[] resampleEquidistantCumDist(double[] t, double[] qc, double[] t1)
        {
            double dur = t[t.Length - 1] - t[0];
            double[] qc1 = Math1D.Resampling(qc, t, t1, dur, dur);
            return qc1;
        }
        /// <summary>
        /// Method to obtain cumulative distribution from incremental distribution.
        /// </summary>
        /// <param name="qi">input time series values</param>
        /// <param name="okNormalize">"To force normalization or not to after the conversion</param>
        /// <returns>output time series values</returns>
        public static double[] FindCumDistFromInc(double[] qi, bool okNormalize)
        {
            double[] qc = new double[qi.Length];
            for (int i = 1; i < qc.Length; i++)
                qc[i] = qc[i - 1] + qi[i];
            if (okNormalize) qc = NormalizeCumDist(qc);
            return qc;
        }
        public static double[] NormalizeCumDist(double[] qc)
        {
            double[] qc1 = new double[qc.Length];
            for (int i = 0; i < qc.Length; i++)
                qc1[i] = qc[i] / qc[qc.Length - 1];
            return qc1;
        }
        /// <summary>
        /// This method is not stable, since involves derivative of cumulative distribution
        /// It would be better to check analytically.
        /// </summary>
        /// <param name="dt">constant time interval of the cumulative distribution</param>
        /// <param name="qc">cumulative distribution</param>
        /// <returns>rate series</returns>
        public static double[] FindFreqFromCumDist(double dt, double[] qc)
        {
            double[] q = new double[qc.Length];
            double dt2 = dt * 2; int t0;
            for (int i = 1; i < qc.Length - 1; i++)
                q[i] = (qc[i + 1] - qc[i - 1]) / dt2;
            t0 = qc.Length - 1; q[t0] = (qc[t0] - qc[t0 - 1]) / dt;
            return q;
        }
        /// <summary>
        /// Method to get cumulative distribution based on US Soil Conservation Service Type II 24-hr rainfall distribution,
        /// depending on the time provided. Where TR is the tabled watershed rainfall in inches over the prsecribed time
        /// and rc are the cumulative rainfall in inches.
        /// It can be thought of as a non dimensional method.
        /// </summary>
        /// <param name="TR">The watershed rainfall amounts (inches) used in drainage calculations 
        /// based on the Natural Resources Conservation Service Type II 24-hr rainfall distribution.</param>
        /// <param name="t">It can be thought of as years of increasing TR. 
        /// It represents the domain with the (sample) vector of time increments for the return corresponding precipitation.</param>
        /// <param name="r">Cumulative rainfall at the domain interval.</param>
        public static void SCSFLM(double TR, out double[] t, out double[] r)
        {
            double[] cumFraction = {0.000,0.006,0.012,0.019,0.025,0.032,0.039,0.047,0.054,0.062,0.071,0.080,0.089,0.099,
                0.110,0.122,0.134,0.148,0.164,0.181,0.201,0.226,0.258,0.308,0.607,0.719,0.757,0.785,0.807,0.826,0.842,0.857,
                0.870,0.882,0.893,0.904,0.913,0.923,0.931,0.940,0.948,0.955,0.962,0.969,0.976,0.983,0.989,0.995,1.000};
            double TDUR = 30; //minutes       
            // 49 fractions 30 minutes apart span the 24 hours, scaled by TR inches.
            t = Math1D.Linspace(0, TDUR, cumFraction.Length); r = Math1D.MultFactor(cumFraction, TR);
        }
        public static void SWFWMD5D(double TR, out double[] t, out double[] r)
        {
            double[] cumFraction = { 0.000, 0.003, 0.006, 0.009, 0.012, 0.015, 0.018, 0.021, 0.024, 0.027, 0.030, 0.033, 0.036, 0.039, 0.041, 0.044, 0.047, 0.050, 0.053, 0.056, 0.059, 0.062, 0.065, 0.068, 0.071, 0.080, 0.089, 0.098, 0.107, 0.116, 0.126, 0.135, 0.144, 0.153, 0.162, 0.171, 0.180, 0.189, 0.198, 0.207, 0.216, 0.225, 0.234, 0.244, 0.253, 0.262, 0.271, 0.280, 0.289, 0.290, 0.291, 0.294, 0.300, 0.308, 0.318, 0.331, 0.349, 0.374, 0.413, 0.480, 0.619, 0.709, 0.760, 0.790, 0.812, 0.827, 0.838, 0.847, 0.854, 0.858, 0.860, 0.862, 0.862, 0.867, 0.872, 0.877, 0.882, 0.887, 0.892, 0.897, 0.902, 0.908, 0.912, 0.917, 0.923, 0.927, 0.933, 0.937, 0.943, 0.948, 0.953, 0.958, 0.963, 0.968, 0.973, 0.978, 0.983, 0.984, 0.985, 0.985, 0.986, 0.986, 0.987, 0.988, 0.989, 0.989, 0.990, 0.991, 0.992, 0.992, 0.993, 0.993, 0.994, 0.995, 0.996, 0.996, 0.997, 0.998, 0.999, 0.999, 1.000 };
            double TDUR = 60; //minutes       
            // 121 fractions 60 minutes apart span the 5 days.
            t = Math1D.Linspace(0, TDUR, cumFraction.Length); r = Math1D.MultFactor(cumFraction, TR);
        }
    }
}
