using System;

namespace LiAr
{
    /// <summary>
    /// Filter types of the global EQ, and the fractional-delay table the loudspeaker DSPs use
    /// for the eighths of a sample that CComm.DelayCalc splits off a delay.
    /// </summary>
    public class Filter
    {
        /// <summary>
        /// Filter codes as FilterInfo.type passes them to the native filter routines, in the order
        /// of FILTER.
        /// </summary>
        public enum FilterType
        {
            lpf = (int)FILTER.LOWPASS,
            hpf = (int)FILTER.HIGHPASS,
            lsh = (int)FILTER.SHELV_LP,
            hsh = (int)FILTER.SHELV_HP,
            peq = (int)FILTER.PARAMETRIC
        }

        private const int NTAPS = 32;
        /// <summary>
        /// Whole samples every row delays ahead of its fraction, so that the taps fit around the
        /// delay point; row 0 is a unit impulse at this tap. It is the same for every channel.
        /// </summary>
        private const int BULK_DELAY = 15;

        /// <summary>
        /// filter[r, k] is tap k of a 32-tap FIR delaying by BULK_DELAY + r/8 samples at 48 kHz,
        /// r being CComm.DelayCalc's index (0..7): a Blackman-windowed sinc centred on the delay
        /// point, scaled to unit gain at DC.
        /// </summary>
        public static float[,] filter = CreateTable();

        private static float[,] CreateTable()
        {
            float[,] table = new float[8, NTAPS];
            double[] h = new double[NTAPS];
            for (int r = 0; r < 8; r++)
            {
                double sum = 0;
                for (int k = 0; k < NTAPS; k++)
                {
                    double x = k - BULK_DELAY - r / 8.0;
                    double sinc = (x == 0) ? 1.0 : Math.Sin(Math.PI * x) / (Math.PI * x);
                    double w = 0.42 + 0.5 * Math.Cos(2 * Math.PI * x / NTAPS) + 0.08 * Math.Cos(4 * Math.PI * x / NTAPS);
                    h[k] = sinc * w;
                    sum += h[k];
                }
                for (int k = 0; k < NTAPS; k++)
                    table[r, k] = (float)(h[k] / sum);
            }
            return table;
        }
    }
}
