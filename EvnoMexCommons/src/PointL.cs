/*
 * Mutable 2D point whose X and Y are public fields; Copy returns a separate instance with the same
 * coordinates.
 */
namespace EvnoMex
{
    /// <summary>
    /// 2D Point
    /// </summary>
    public class PointL
    {
        public double X;
        public double Y;

        public PointL(double pX, double pY)
        {
            X = pX;
            Y = pY;
        }

        public PointL Copy()
        {
            return new PointL(X, Y);
        }

        /// <summary>
        /// The format is applied to X and to Y separately.
        /// </summary>
        public string ToString(string sDoubleFormat)
        {
            return "(" + X.ToString(sDoubleFormat) + "," + Y.ToString(sDoubleFormat) + ")";
        }
    }
}
