using System;

namespace EvnoMex
{
    /// <summary>
    /// 3D Point
    /// </summary>
    public class Point3L
    {
        /// <summary>
        /// The axis signs below are the convention this code's callers use; the arithmetic does not
        /// depend on them.
        /// </summary>
        public double X; // Left(+) to Right(-) >>> Lateral
        public double Y; // Down (+) to Top (-) >>> Horizontal
        public double Z; // Patient (+) to XRay Tube (-) >>> AntPost

        public Point3L()
        {
            // NaN marks a point that has not been set; any arithmetic with it gives NaN.
            X = double.NaN;
            Y = double.NaN;
            Z = double.NaN;
        }
        public Point3L(double pX, double pY, double pZ)
        {
            X = pX;
            Y = pY;
            Z = pZ;
        }
        public Point3L(PointL P2, double pZ)
        {
            X = P2.X;
            Y = P2.Y;
            Z = pZ;
        }

        /// <summary>
        /// Return the 3D-Vector from a specified start point to the current point
        /// </summary>
        /// <param name="P0">3D-Vector start point</param>
        /// <returns>3D-Vector</returns>
        public Point3L GetVectorFrom(Point3L P0)
        {
            return new Point3L(X - P0.X, Y - P0.Y, Z - P0.Z);
        }

        public double ScalarProduct(Point3L V0)
        {
            return X * V0.X + Y * V0.Y + Z * V0.Z;
        }

        /// <summary>
        /// Calculate the 3D vectorial product of current vector and a second 3D vector
        /// </summary>
        public Point3L VectorialProduct(Point3L V0)
        {
            // Standard cross product. Its result is perpendicular to both vectors and is zero when
            // they are parallel.
            return new Point3L(Y * V0.Z - Z * V0.Y, Z * V0.X - X * V0.Z, X * V0.Y - Y * V0.X);
        }

        /// <summary>
        /// Define a plane from the current point and two other points
        /// </summary>
        /// <param name="P1">second plane point</param>
        /// <param name="P2">third plane point</param>
        /// <returns>plane equation as double() = array[a,b,c,d] for plane : a*X+b*Y+c*Z-d=0</returns>
        public double[] GetPlaneEquation(Point3L P1, Point3L P2)
        {
            // Both vectors start at P1 and P2 and end at this point. Their cross product is the
            // plane normal (a,b,c), and d = normal · this point. Collinear points give all zeros.
            Point3L V1 = GetVectorFrom(P1);
            Point3L V2 = GetVectorFrom(P2);
            var VN = V1.VectorialProduct(V2);
            double d = ScalarProduct(VN);
            return new[] { VN.X, VN.Y, VN.Z, d };
        }
    }

    /// <summary>
    /// Helpers for arrays of segments
    /// </summary>
    public class SegmentL1D
    {

        /// <summary>
        /// Creates a deep copy of a path.
        /// </summary>
        /// <param name="s">path to be copied.</param>
        /// <returns>Copy of the path.</returns>
        public static SegmentL[] Copy(SegmentL[] s)
        {
            var s2 = new SegmentL[s.Length];
            for (int i = 0; i < s.Length; i++)
                s2[i] = s[i].Copy();
            return s2;
        }

        public static SegmentL[] Copy(SegmentL[] s, int k1, int k2)
        {
            // Copies the inclusive range k1..k2, so the result length is k2-k1+1. For example,
            // k1=2 and k2=4 give 3 segments.
            var s2 = new SegmentL[k2 - k1 + 1];
            for (int i = k1; i <= k2; i++)
                s2[i - k1] = s[i].Copy();
            return s2;
        }

        /// <summary>
        /// Returns an array of length nS1 that holds copies of the first min(nS1, s.Length)
        /// segments. Any extra slots stay null.
        /// </summary>
        public static SegmentL[] ReDim(SegmentL[] s, int nS1)
        {
            var sout = new SegmentL[nS1];
            int n = nS1 < s.Length ? nS1 : s.Length;
            for (int i = 0; i < n; i++)
                sout[i] = s[i].Copy();
            return sout;
        }

        public static string ToString(SegmentL[] s, string sDoubleFormat)
        {
            string txt = "";
            for (int i = 0; i < s.Length; i++)
                txt += i + ":P1=" + s[i].P1.ToString(sDoubleFormat) + ",P2=" + s[i].P2.ToString(sDoubleFormat) + ",V12=" + s[i].V12.ToString(sDoubleFormat) + ",D12=" + s[i].D12.ToString(sDoubleFormat) + Environment.NewLine;
            return txt;
        }

    }
}
