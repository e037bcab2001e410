using System;

namespace LiAr
{
    /// <summary>
    /// Delay settings of one DSP-equipped box, one entry per channel (source): the delay in whole
    /// samples, the row of Filter.filter that adds the fraction in eighths of a sample, and that
    /// row's 32 taps. Only delay and index_filter go on the wire; coeffs are kept to compare a
    /// box's read-back with the project.
    /// </summary>
    public class DSPSettings
    {
        public int nchannels;
        public uint[] delay;
        public int[] index_filter;
        public float[,] coeffs;

        /// <summary>
        /// The address is the box's 1-based network address; the lists in CComm are indexed by it,
        /// so it is not kept here.
        /// </summary>
        public DSPSettings(int address, int nchannels)
        {
            this.nchannels = nchannels;
            delay = new uint[nchannels];
            index_filter = new int[nchannels];
            coeffs = new float[nchannels, 32];
        }

        /// <summary>
        /// Copies for every channel the 32 taps of the Filter.filter row chosen by index_filter.
        /// </summary>
        public void LoadFilterCoeffFromIndex()
        {
            for (int n = 0; n < nchannels; n++)
            {
                for (int k = 0; k < 32; k++)
                    coeffs[n, k] = Filter.filter[index_filter[n], k];
            }
        }

        /// <summary>
        /// Converts a value to the DSP's 24-bit fixed point: a two's complement fraction with 23
        /// fractional bits (Q1.23), rounded to the nearest step and held within -1 .. 1 - 2^-23.
        /// The result holds the 24 bits in its low three bytes, e.g. 0.5 gives 0x400000 and -0.5
        /// gives 0xC00000.
        /// </summary>
        public static uint Convert_Float_to_DSPFloat(float value)
        {
            double v = Math.Round(value * 8388608.0);
            if (v > 8388607.0)
                v = 8388607.0;
            else if (v < -8388608.0)
                v = -8388608.0;
            return (uint)(int)v & 0xFFFFFF;
        }
    }

    /// <summary>
    /// Settings one box reports to CComm.CmdReadFilter: its address, delays and filter indices,
    /// gains as positive attenuation in dB, the preset index, the 25 global EQ bytes (5 filters of
    /// enable, type, frequency, gain and Q indexes), the source angles and the dispersion angle and
    /// beamwidth, all in degrees.
    /// </summary>
    public class DSPDataRead
    {
        public byte address;
        public DSPSettings settings;
        public byte[] eq_params;
        public byte[] source_gain;
        public sbyte[] source_angle;
        public byte total_gain;
        public byte network_preset;
        public float angle_DP;
        public float beamwidth_DP;
    }
}
