namespace EvnoMex
{
    /// <summary>
    /// Helpers for arrays of doubles
    /// </summary>
    public class Math1D
    {
        /// <summary>
        /// Returns an array of length n that holds the first min(n, x.Length) values; extra
        /// values are 0.
        /// </summary>
        public static double[] ReDim(double[] x, int n)
        {
            double[] y = new double[n];
            for (int i = 0; i < n && i < x.Length; i++)
                y[i] = x[i];
            return y;
        }

        public static double[] MultFactor(double[] x, double f)
        {
            double[] y = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
                y[i] = x[i] * f;
            return y;
        }

        public static double[] Copy(double[] x)
        {
            return ReDim(x, x.Length);
        }

        /// <summary>
        /// Returns x0 followed by the values of x.
        /// </summary>
        public static double[] Concate(double x0, double[] x)
        {
            double[] y = new double[x.Length + 1];
            y[0] = x0;
            for (int i = 0; i < x.Length; i++)
                y[i + 1] = x[i];
            return y;
        }

        /// <summary>
        /// Returns the values of x followed by x1.
        /// </summary>
        public static double[] Concate(double[] x, double x1)
        {
            double[] y = ReDim(x, x.Length + 1);
            y[x.Length] = x1;
            return y;
        }

        /// <summary>
        /// The n values x0 + i * dx.
        /// </summary>
        public static double[] Linspace(double x0, double dx, int n)
        {
            return Linspace(x0, dx, n, true);
        }

        /// <summary>
        /// n equally spaced values from x0: with okStep true x1 is the step, so the values are
        /// x0 + i * x1; with okStep false x1 is the last value.
        /// </summary>
        public static double[] Linspace(double x0, double x1, int n, bool okStep)
        {
            double dx = okStep ? x1 : (n > 1 ? (x1 - x0) / (n - 1) : 0);
            double[] x = new double[n];
            for (int i = 0; i < n; i++)
                x[i] = x0 + i * dx;
            return x;
        }

        /// <summary>
        /// y(x) interpolated linearly at each value of x1; x must increase. A value of x1 before
        /// x[0] by no more than before takes y[0], one past the last x by no more than after takes
        /// the last y, and values further out take 0.
        /// </summary>
        public static double[] Resampling(double[] y, double[] x, double[] x1, double before, double after)
        {
            double[] y1 = new double[x1.Length];
            int n = x.Length, j = 0;
            for (int i = 0; i < x1.Length; i++)
            {
                if (x1[i] < x[0])
                    y1[i] = (x[0] - x1[i] <= before) ? y[0] : 0;
                else if (x1[i] >= x[n - 1])
                    y1[i] = (x1[i] - x[n - 1] <= after) ? y[n - 1] : 0;
                else
                {
                    if (x1[i] < x[j]) j = 0;
                    while (x[j + 1] <= x1[i])
                        j++;
                    y1[i] = y[j] + (x1[i] - x[j]) / (x[j + 1] - x[j]) * (y[j + 1] - y[j]);
                }
            }
            return y1;
        }
    }
}
