using System;

namespace EvnoMex
{
    /// <summary>
    /// Helpers for arrays of points
    /// </summary>
    public class PointL1D
    {
        /// <summary>
        /// For each point of find, the index of the first point of P within tol, or -1 where none is.
        /// </summary>
        public static int[] FindPointIndexArray(PointL[] P, PointL[] find, double tol)
        {
            int[] idx = new int[find.Length];
            for (int k = 0; k < find.Length; k++)
            {
                idx[k] = -1;
                for (int i = 0; i < P.Length && idx[k] < 0; i++)
                    if (Math.Sqrt((P[i].X - find[k].X) * (P[i].X - find[k].X) + (P[i].Y - find[k].Y) * (P[i].Y - find[k].Y)) < tol)
                        idx[k] = i;
            }
            return idx;
        }

        /// <summary>
        /// Returns an array of length nP1 that holds copies of the first min(nP1, P.Length)
        /// points. Any extra slots stay null.
        /// </summary>
        public static PointL[] ReDim(PointL[] P, int nP1)
        {
            PointL[] Pout = new PointL[nP1];
            int n = nP1 < P.Length ? nP1 : P.Length;
            for (int i = 0; i < n; i++)
                Pout[i] = P[i].Copy();
            return Pout;
        }

        public static double[] GetXArray(PointL[] P)
        {
            double[] X = new double[P.Length];
            for (int i = 0; i < P.Length; i++)
                X[i] = P[i].X;
            return X;
        }

        public static double[] GetYArray(PointL[] P)
        {
            double[] Y = new double[P.Length];
            for (int i = 0; i < P.Length; i++)
                Y[i] = P[i].Y;
            return Y;
        }
    }
}
