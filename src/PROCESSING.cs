#region USING DIRECTIVES

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace LiAr
{
    /// <summary>
    /// Binds the exports of processing.dll at run time. Each delegate stays null until Init reaches
    /// it, and Init stops at the first failure, so check status before calling any of them.
    /// </summary>
    public static class PROCESSING
    {
        // DLL
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr hModule);

        private static IntPtr pDll;
        public static MODULE_STATUS status;

        public static MODULE_STATUS Init()
        {
            status = MODULE_STATUS.STATUS_OK;
            // load dll
            pDll = LoadLibrary(".\\processing.dll");
            if (pDll == IntPtr.Zero)
            {
                status = MODULE_STATUS.STATUS_DLL_LOAD_ERR;
                return status;
            }
            // load functions
            IntPtr pFilterMedian_I = GetProcAddress(pDll, "FilterMedian_I");
            // On a missing export the library stays loaded and the delegates bound so far stay
            // set; Deinit is still needed to release it.
            if (pFilterMedian_I == IntPtr.Zero)
            {
                status = MODULE_STATUS.STATUS_PROCADDR_LOAD_ERR;
                return status;
            }
            FilterMedian = (FilterMedian_I)Marshal.GetDelegateForFunctionPointer(pFilterMedian_I, typeof(FilterMedian_I));

            IntPtr pSourceMap = GetProcAddress(pDll, "srcmap");
            if (pSourceMap == IntPtr.Zero)
            {
                status = MODULE_STATUS.STATUS_PROCADDR_LOAD_ERR;
                return status;
            }
            SourceMap = (srcmap)Marshal.GetDelegateForFunctionPointer(pSourceMap, typeof(srcmap));

            IntPtr pSourcePoints = GetProcAddress(pDll, "srcpoints");
            if (pSourcePoints == IntPtr.Zero)
            {
                status = MODULE_STATUS.STATUS_PROCADDR_LOAD_ERR;
                return status;
            }
            SourcePoints = (srcpoints)Marshal.GetDelegateForFunctionPointer(pSourcePoints, typeof(srcpoints));

            IntPtr pSourceOnePoint = GetProcAddress(pDll, "srconepoint");
            if (pSourceOnePoint == IntPtr.Zero)
            {
                status = MODULE_STATUS.STATUS_PROCADDR_LOAD_ERR;
                return status;
            }
            SourceOnePoint = (srconepoint)Marshal.GetDelegateForFunctionPointer(pSourceOnePoint, typeof(srconepoint));

            IntPtr pIsoAirLoss = GetProcAddress(pDll, "ISOAirLoss");
            if (pIsoAirLoss == IntPtr.Zero)
            {
                status = MODULE_STATUS.STATUS_PROCADDR_LOAD_ERR;
                return status;
            }
            IsoAirLoss = (ISOAirLoss)Marshal.GetDelegateForFunctionPointer(pIsoAirLoss, typeof(ISOAirLoss));

            IntPtr pGetFilterTaps = GetProcAddress(pDll, "GetFilterTaps");
            if (pGetFilterTaps == IntPtr.Zero)
            {
                status = MODULE_STATUS.STATUS_PROCADDR_LOAD_ERR;
                return status;
            }
            getFilterTaps = (GetFilterTaps)Marshal.GetDelegateForFunctionPointer(pGetFilterTaps, typeof(GetFilterTaps));

            IntPtr pGetFreqRespBin = GetProcAddress(pDll, "GetFreqRespBin");
            if (pGetFreqRespBin == IntPtr.Zero)
            {
                status = MODULE_STATUS.STATUS_PROCADDR_LOAD_ERR;
                return status;
            }
            getFreqRespBin = (GetFreqRespBin)Marshal.GetDelegateForFunctionPointer(pGetFreqRespBin, typeof(GetFreqRespBin));

            return status;
        }

        /// <summary>
        /// The delegates point into the loaded module and must not be called after this. Called
        /// before Init or after a failed load, pDll is zero and the result is
        /// STATUS_DLL_UNLOAD_ERR.
        /// </summary>
        public static MODULE_STATUS Deinit()
        {
            if (FreeLibrary(pDll)) status = MODULE_STATUS.STATUS_OK;
            else status = MODULE_STATUS.STATUS_DLL_UNLOAD_ERR;
            return status;
        }

        #region FilterMedian_I
        // int FilterMedian_I(float* pSrcDst, int len, int maskSize); (automatically calculate mean point before and after filtering)
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int FilterMedian_I(float[] pSrcDst, int len, int maskSize);
        /// <summary>
        /// float[] arguments are pinned and passed as pointers, not copied, so native writes land
        /// in the caller's array. len must not exceed the array length, since the native side
        /// cannot see it.
        /// </summary>
        public static FilterMedian_I FilterMedian;
        #endregion FilterMedian_I

        #region srcmap
        // int srcmap(float sign, float Xsrc, float Ysrc, float* Xp, float* Yp, int nx, int ny, float eps, float c, 
        //      float *splmax, float src_gain, float src_angle, float src_delay, float* module, float* phase, int nfreqs, int nangles, float* freqs, float resolution, float* Rre, float* Rim, int* freqs_flags, float *air_loss_dumping_factors);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int srcmap(float sign, float Xsrc, float Ysrc, float[] Xp, float[] Yp, int nx, int ny, float eps, float c, 
            float[] splmax, float src_gain, float src_angle, float src_delay, float[] module, float[] phase, int nfreqs, int nangles, float[] freqs, float resolution, float[] Rre, float[] Rim, int[] freqs_flags, float[] air_loss_dumping_factors);
        /// <summary>
        /// nx, ny, nfreqs and nangles tell the native code how far to read and write, so every
        /// array must be at least as long as these counts imply.
        /// </summary>
        public static srcmap SourceMap;
        #endregion SRCMAP

        #region srcpoints
        // int srcpoints(float sign, float Xsrc, float Ysrc, float* Xp, float* Yp, int n, float eps, float c,
        //      float *splmax, float src_gain, float src_angle, float src_delay, float* module, float* phase, int nfreqs, int nangles, float* freqs, float resolution, float* Rre, float* Rim, int *freqs_flags, float *air_loss_dumping_factors);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int srcpoints(float sign, float Xsrc, float Ysrc, float[] Xp, float[] Yp, int n, float eps, float c, float[] splmax, float src_gain, float src_angle, 
            float src_delay, float[] module, float[] phase, int nfreqs, int nangles, float[] freqs, float resolution, float[] Rre, float[] Rim, int[] freqs_flags, float[] air_loss_dumping_factors);
        public static srcpoints SourcePoints;
        #endregion SRCPOINTS

        #region srconepoint
        // int srconepoint(float sign, float Xsrc, float Ysrc, float Xp, float Yp, float eps, float c, float *splmax, float src_gain, float src_angle,
        //          float src_delay, float* module, float* phase, int nfreqs, int nangles, float* freqs, float resolution, float* Rre, float* Rim, int index_flags, float *air_loss_dumping_factors);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int srconepoint(float sign, float Xsrc, float Ysrc, float Xp, float Yp, float eps, float c, float[] splmax, float src_gain, float src_angle,
                float src_delay, float[] module, float[] phase, int nfreqs, int nangles, float[] freqs, float resolution, float[] Rre, float[] Rim, int index_flags, float[] air_loss_dumping_factors);
        public static srconepoint SourceOnePoint;
        #endregion SRCONEPOINT

        #region ISOAirLoss
        // int ISOAirLoss(double dDist, double dTemp, double dPress, double dHumid, double dFreq, double *dLoss);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int ISOAirLoss(double dDist, double dTemp, double dPress, double dHumid, double dFreq, ref double dLoss);
        /// <summary>
        /// Takes doubles, unlike the other exports, and returns the loss through dLoss.
        /// </summary>
        public static ISOAirLoss IsoAirLoss;
        #endregion ISOAirLoss

        #region GetFilterTaps
        // __declspec( dllexport )
        // int GetFilterTaps(filter_t* filter, float* taps);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int GetFilterTaps(FilterInfo[] filter, float[] taps);
        /// <summary>
        /// FilterInfo must keep the same layout as the native filter_t, and taps must be large
        /// enough for what the native code writes.
        /// </summary>
        public static GetFilterTaps getFilterTaps;
        #endregion GetFilterTaps

        #region GetFreqRespBin
        /// <summary>
        /// The calling convention must match the native export, or the stack is left unbalanced on
        /// return.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int GetFreqRespBin(FilterInfo[] filter, float[] freq, int nfreq, float[] mod, float[] phase);
        /// <summary>
        /// freq, mod and phase must each hold at least nfreq values.
        /// </summary>
        public static GetFreqRespBin getFreqRespBin;
        #endregion GetFreqRespBin
    }
}
