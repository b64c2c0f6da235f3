using System;

namespace EvnoMex
{
    /// <summary>
    /// 2D Segment from P1 to P2
    /// </summary>
    public class SegmentL
    {
        public PointL P1;
        public PointL P2;
        /// <summary>
        /// Unit vector from P1 to P2, so its Y compares the slopes of two segments.
        /// </summary>
        public PointL V12;
        /// <summary>
        /// Length from P1 to P2
        /// </summary>
        public double D12;

        public SegmentL(PointL pP1, PointL pP2)
        {
            P1 = pP1.Copy();
            P2 = pP2.Copy();
            D12 = Math.Sqrt((P2.X - P1.X) * (P2.X - P1.X) + (P2.Y - P1.Y) * (P2.Y - P1.Y));
            V12 = new PointL((P2.X - P1.X) / D12, (P2.Y - P1.Y) / D12);
        }

        public SegmentL Copy()
        {
            return new SegmentL(P1, P2);
        }
    }
}
