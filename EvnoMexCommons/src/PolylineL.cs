using System;
using System.Collections.Generic;
using System.Linq;

namespace EvnoMex
{
    /// <summary>
    /// 2D Polyline: nP points P joined by the nP-1 segments SE
    /// </summary>
    public class PolylineL
    {
        public PointL[] P;
        public SegmentL[] SE;
        public int nP;

        /// <summary>
        /// A point nearer than tol to the previous one is dropped, so every segment has a direction.
        /// </summary>
        public PolylineL(double[] X, double[] Y, double tol)
        {
            List<PointL> lP = new List<PointL>();
            for (int i = 0; i < X.Length; i++)
            {
                PointL Pi = new PointL(X[i], Y[i]);
                if (lP.Count == 0 || Distance(lP[lP.Count - 1], Pi) >= tol)
                    lP.Add(Pi);
            }
            SetPoints(lP.ToArray());
        }

        private void SetPoints(PointL[] P0)
        {
            P = P0;
            nP = P.Length;
            SE = new SegmentL[nP > 1 ? nP - 1 : 0];
            for (int i = 0; i < SE.Length; i++)
                SE[i] = new SegmentL(P[i], P[i + 1]);
        }

        private static double Distance(PointL Pa, PointL Pb)
        {
            return Math.Sqrt((Pb.X - Pa.X) * (Pb.X - Pa.X) + (Pb.Y - Pa.Y) * (Pb.Y - Pa.Y));
        }

        /// <summary>
        /// Points where the two polylines cross or touch, in order along this polyline, each once
        /// (points nearer than tol are one point).
        /// </summary>
        /// <param name="other">second polyline</param>
        /// <param name="okInsert">true to insert each point that is not already a vertex into this polyline</param>
        /// <param name="tol">distance under which two points are the same</param>
        public PointL[] GetIntersectionPoints(PolylineL other, bool okInsert, double tol)
        {
            // Each crossing is keyed by its position along this polyline: segment index plus the
            // fraction of that segment.
            List<KeyValuePair<double, PointL>> found = new List<KeyValuePair<double, PointL>>();
            for (int i = 0; i < SE.Length; i++)
                for (int j = 0; j < other.SE.Length; j++)
                    foreach (double t in GetSegmentCrossings(SE[i], other.SE[j], tol))
                        found.Add(new KeyValuePair<double, PointL>(i + t,
                            new PointL(SE[i].P1.X + t * (SE[i].P2.X - SE[i].P1.X), SE[i].P1.Y + t * (SE[i].P2.Y - SE[i].P1.Y))));

            List<double> lPos = new List<double>();
            List<PointL> lPis = new List<PointL>();
            foreach (KeyValuePair<double, PointL> f in found.OrderBy(f => f.Key))
            {
                if (!lPis.Any(Pis => Distance(Pis, f.Value) < tol))
                {
                    lPos.Add(f.Key);
                    lPis.Add(f.Value);
                }
            }

            if (okInsert)
            {
                List<PointL> lP = new List<PointL>();
                int k = 0;
                for (int i = 0; i < nP; i++)
                {
                    lP.Add(P[i]);
                    for (; k < lPis.Count && lPos[k] < i + 1; k++)
                        if (Distance(P[i], lPis[k]) >= tol && (i == nP - 1 || Distance(P[i + 1], lPis[k]) >= tol))
                            lP.Add(lPis[k].Copy());
                }
                SetPoints(lP.ToArray());
            }
            return lPis.ToArray();
        }

        /// <summary>
        /// Fractions along segment a (0 at a.P1, 1 at a.P2) where segment b crosses or touches it;
        /// for collinear segments, the ends of their overlap.
        /// </summary>
        private static List<double> GetSegmentCrossings(SegmentL a, SegmentL b, double tol)
        {
            List<double> t = new List<double>();
            double rx = a.P2.X - a.P1.X, ry = a.P2.Y - a.P1.Y, sx = b.P2.X - b.P1.X, sy = b.P2.Y - b.P1.Y;
            double qx = b.P1.X - a.P1.X, qy = b.P1.Y - a.P1.Y;
            double den = rx * sy - ry * sx;
            double ta = tol / a.D12, tb = tol / b.D12;
            if (Math.Abs(den) > 1e-12 * a.D12 * b.D12)
            {
                double ti = (qx * sy - qy * sx) / den, ui = (qx * ry - qy * rx) / den;
                if (ti >= -ta && ti <= 1 + ta && ui >= -tb && ui <= 1 + tb)
                    t.Add(Math.Min(1, Math.Max(0, ti)));
            }
            else if (Math.Abs(qx * ry - qy * rx) / a.D12 < tol)
            {
                foreach (PointL Pb in new[] { b.P1, b.P2 })
                {
                    double ti = ((Pb.X - a.P1.X) * rx + (Pb.Y - a.P1.Y) * ry) / (a.D12 * a.D12);
                    if (ti >= -ta && ti <= 1 + ta)
                        t.Add(Math.Min(1, Math.Max(0, ti)));
                }
                foreach (double ti in new[] { 0.0, 1.0 })
                {
                    double ui = ((a.P1.X + ti * rx - b.P1.X) * sx + (a.P1.Y + ti * ry - b.P1.Y) * sy) / (b.D12 * b.D12);
                    if (ui >= -tb && ui <= 1 + tb)
                        t.Add(ti);
                }
            }
            return t;
        }

        /// <summary>
        /// Area under the polyline, the integral of Y over X by trapezoids, from vertex i1 to vertex i2.
        /// </summary>
        public double getAreaY(int i1, int i2)
        {
            double area = 0;
            for (int i = i1; i < i2; i++)
                area += (P[i + 1].X - P[i].X) * (P[i].Y + P[i + 1].Y) / 2;
            return area;
        }
    }
}
