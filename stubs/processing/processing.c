/*
 * Stands in for the native processing.dll that PROCESSING.cs loads at run time (the original is
 * not part of the sources). Built with gcc as a shared library named processing.dll; it exports
 * the seven entries PROCESSING.Init binds, with the signatures in PROCESSING.cs:
 *   FilterMedian_I        in-place running median
 *   srcmap, srcpoints,    complex pressure of one point source (directivity tables, spherical
 *   srconepoint           spreading, air loss and delay) on a grid, at points, at one point
 *   ISOAirLoss            air absorption by ISO 9613-1
 *   GetFilterTaps         biquad coefficients of the 5-band global EQ at 48 kHz
 *   GetFreqRespBin        response of that EQ in dB and radians
 * Every function returns 0 when it succeeded.
 */
#include <complex.h>
#include <math.h>
#include <stdlib.h>
#include <string.h>

#if defined(__i386__)
#define EXPORT __attribute__((visibility("default"), stdcall))
#else
#define EXPORT __attribute__((visibility("default")))
#endif

#define TWO_PI (2.0 * M_PI)
#define PREF 2e-5              /* reference pressure, Pa */
#define FS 48000.0             /* DSP sample rate, Hz */
#define NBANDS 29              /* length of freqs_flags and air_loss_dumping_factors */
#define NFILTERS 5             /* filters in every filter_t array */

/* The caller's FilterInfo: bool enable marshals as a 4-byte int. */
typedef struct
{
    int enable;
    int type;
    float freq;
    float gain;
    float Q;
} filter_t;

/* Filter types, in the order of the C# enum FILTER (generic_definitions.cs). */
enum { FILTER_LOWPASS = 0, FILTER_HIGHPASS, FILTER_SHELV_LP, FILTER_SHELV_HP, FILTER_PARAMETRIC };

/* ------------------------------------------------------------------------------------------- */
/* Running median                                                                               */

static int cmp_float(const void *a, const void *b)
{
    float x = *(const float *)a, y = *(const float *)b;
    return (x > y) - (x < y);
}

/* Centred median of width maskSize (an even width is reduced by one), edges padded with the
 * first/last sample; works from a copy so every output sees the original samples. */
EXPORT int FilterMedian_I(float *pSrcDst, int len, int maskSize)
{
    float *copy, *window;
    int half, width, i, k, j;

    if (pSrcDst == NULL || len < 1 || maskSize < 1) return 1;
    width = (maskSize % 2 == 0) ? maskSize - 1 : maskSize;
    half = width / 2;
    copy = malloc(sizeof(float) * (size_t)len);
    window = malloc(sizeof(float) * (size_t)width);
    if (copy == NULL || window == NULL)
    {
        free(copy);
        free(window);
        return 2;
    }
    memcpy(copy, pSrcDst, sizeof(float) * (size_t)len);
    for (i = 0; i < len; i++)
    {
        for (k = -half; k <= half; k++)
        {
            j = i + k;
            if (j < 0) j = 0;
            if (j > len - 1) j = len - 1;
            window[k + half] = copy[j];
        }
        qsort(window, (size_t)width, sizeof(float), cmp_float);
        pSrcDst[i] = window[half];
    }
    free(copy);
    free(window);
    return 0;
}

/* ------------------------------------------------------------------------------------------- */
/* Point source                                                                                 */

/* One source as the callers describe it (see srcmap). */
typedef struct
{
    double sign, xs, ys, eps, c, gain, angle, delay, res;
    const float *splmax, *module, *phase, *freqs, *air;
    int nangles;
} source_t;

/* Adds the complex pressure (Pa) of band f at (xp, yp) to *re, *im. The vertical polar is read
 * at the angle from the aim direction (counter-clockwise, mirrored by sign), interpolated
 * linearly between the two nearest table entries; a positive module entry attenuates. */
static void add_pressure(const source_t *s, int f, double xp, double yp, double *re, double *im)
{
    const float *mod = s->module + (size_t)f * s->nangles;
    const float *ph = s->phase + (size_t)f * s->nangles;
    double dx = xp - s->xs, dz = yp - s->ys;
    double r = sqrt(dx * dx + dz * dz);
    double theta, pos, frac, m, d, p, level, amp, psi;
    int i0, i1;

    if (r < s->eps) r = s->eps;
    theta = fmod(s->sign * (atan2(dz, dx) - s->angle), TWO_PI);
    if (theta < 0) theta += TWO_PI;

    pos = theta / s->res;
    i0 = (int)floor(pos);
    if (i0 >= s->nangles - 1)
    {
        /* between the last entry and entry 0 (the step left to 2 pi may be shorter) */
        i0 = s->nangles - 1;
        i1 = 0;
        frac = (theta - i0 * s->res) / (TWO_PI - i0 * s->res);
    }
    else
    {
        i1 = i0 + 1;
        frac = pos - i0;
    }
    m = mod[i0] + frac * (mod[i1] - mod[i0]);
    d = ph[i1] - ph[i0];
    d -= TWO_PI * floor(d / TWO_PI + 0.5);
    p = ph[i0] + frac * d;

    level = s->splmax[f] + s->gain - m - 20.0 * log10(r) - s->air[f] * r;
    amp = PREF * pow(10.0, level / 20.0);
    psi = p - TWO_PI * s->freqs[f] * (r / s->c + s->delay);
    *re += amp * cos(psi);
    *im += amp * sin(psi);
}

/* Collects the flagged bands below min(nfreqs, NBANDS) into bands[]; returns their count. */
static int flagged_bands(const int *freqs_flags, int nfreqs, int *bands)
{
    int f, n = 0, nb = nfreqs < NBANDS ? nfreqs : NBANDS;
    for (f = 0; f < nb; f++)
        if (freqs_flags[f] != 0) bands[n++] = f;
    return n;
}

static void init_source(source_t *s, float sign, float Xsrc, float Ysrc, float eps, float c,
                        float *splmax, float src_gain, float src_angle, float src_delay,
                        float *module, float *phase, int nangles, float *freqs, float resolution,
                        float *air)
{
    s->sign = sign; s->xs = Xsrc; s->ys = Ysrc; s->eps = eps; s->c = c;
    s->gain = src_gain; s->angle = src_angle; s->delay = src_delay; s->res = resolution;
    s->splmax = splmax; s->module = module; s->phase = phase; s->freqs = freqs; s->air = air;
    s->nangles = nangles;
}

/* Pressure of the flagged bands on the grid Xp[nx] x Yp[ny] (metres, ascending). Point
 * (Xp[ix], Yp[iy]) goes to index ix*ny + (ny-1-iy): x-major, top row first. Rre/Rim hold the
 * real and imaginary parts and are overwritten. */
EXPORT int srcmap(float sign, float Xsrc, float Ysrc, float *Xp, float *Yp, int nx, int ny, float eps, float c,
                  float *splmax, float src_gain, float src_angle, float src_delay, float *module, float *phase,
                  int nfreqs, int nangles, float *freqs, float resolution, float *Rre, float *Rim,
                  int *freqs_flags, float *air_loss_dumping_factors)
{
    source_t s;
    int bands[NBANDS], nbands, ix, iy, k;

    if (nangles < 1 || resolution <= 0 || nx < 0 || ny < 0) return 1;
    init_source(&s, sign, Xsrc, Ysrc, eps, c, splmax, src_gain, src_angle, src_delay, module, phase,
                nangles, freqs, resolution, air_loss_dumping_factors);
    nbands = flagged_bands(freqs_flags, nfreqs, bands);
    for (ix = 0; ix < nx; ix++)
    {
        for (iy = 0; iy < ny; iy++)
        {
            double re = 0, im = 0;
            size_t idx = (size_t)ix * ny + (ny - 1 - iy);
            for (k = 0; k < nbands; k++) add_pressure(&s, bands[k], Xp[ix], Yp[iy], &re, &im);
            Rre[idx] = (float)re;
            Rim[idx] = (float)im;
        }
    }
    return 0;
}

/* Pressure of the flagged bands at the n points (Xp[i], Yp[i]) into Rre[i], Rim[i] (overwritten). */
EXPORT int srcpoints(float sign, float Xsrc, float Ysrc, float *Xp, float *Yp, int n, float eps, float c,
                     float *splmax, float src_gain, float src_angle, float src_delay, float *module, float *phase,
                     int nfreqs, int nangles, float *freqs, float resolution, float *Rre, float *Rim,
                     int *freqs_flags, float *air_loss_dumping_factors)
{
    source_t s;
    int bands[NBANDS], nbands, i, k;

    if (nangles < 1 || resolution <= 0 || n < 0) return 1;
    init_source(&s, sign, Xsrc, Ysrc, eps, c, splmax, src_gain, src_angle, src_delay, module, phase,
                nangles, freqs, resolution, air_loss_dumping_factors);
    nbands = flagged_bands(freqs_flags, nfreqs, bands);
    for (i = 0; i < n; i++)
    {
        double re = 0, im = 0;
        for (k = 0; k < nbands; k++) add_pressure(&s, bands[k], Xp[i], Yp[i], &re, &im);
        Rre[i] = (float)re;
        Rim[i] = (float)im;
    }
    return 0;
}

/* Pressure of band index_flags at the one point (Xp, Yp) into Rre[0], Rim[0] (overwritten);
 * zeros and 1 for a band outside the tables. */
EXPORT int srconepoint(float sign, float Xsrc, float Ysrc, float Xp, float Yp, float eps, float c, float *splmax,
                       float src_gain, float src_angle, float src_delay, float *module, float *phase, int nfreqs,
                       int nangles, float *freqs, float resolution, float *Rre, float *Rim, int index_flags,
                       float *air_loss_dumping_factors)
{
    source_t s;
    double re = 0, im = 0;

    Rre[0] = 0;
    Rim[0] = 0;
    if (nangles < 1 || resolution <= 0 || index_flags < 0 || index_flags >= nfreqs || index_flags >= NBANDS)
        return 1;
    init_source(&s, sign, Xsrc, Ysrc, eps, c, splmax, src_gain, src_angle, src_delay, module, phase,
                nangles, freqs, resolution, air_loss_dumping_factors);
    add_pressure(&s, index_flags, Xp, Yp, &re, &im);
    Rre[0] = (float)re;
    Rim[0] = (float)im;
    return 0;
}

/* ------------------------------------------------------------------------------------------- */
/* Air absorption                                                                               */

/* *dLoss = attenuation in dB over dDist metres by ISO 9613-1, for dTemp degC, dPress Pa,
 * dHumid % relative humidity and dFreq Hz. */
EXPORT int ISOAirLoss(double dDist, double dTemp, double dPress, double dHumid, double dFreq, double *dLoss)
{
    const double pr = 101325.0, T0 = 293.15, T01 = 273.16;
    double T = dTemp + 273.15;
    double pa = dPress / pr;       /* pa / pr */
    double tr = T / T0;
    double C = -6.8346 * pow(T01 / T, 1.261) + 4.6151;
    double h = dHumid * pow(10.0, C) / pa;
    double frO = pa * (24.0 + 4.04e4 * h * (0.02 + h) / (0.391 + h));
    double frN = pa * pow(tr, -0.5) * (9.0 + 280.0 * h * exp(-4.170 * (pow(tr, -1.0 / 3.0) - 1.0)));
    double f2 = dFreq * dFreq;
    double alpha = 8.686 * f2 * (1.84e-11 / pa * sqrt(tr)
        + pow(tr, -2.5) * (0.01275 * exp(-2239.1 / T) / (frO + f2 / frO)
                           + 0.1068 * exp(-3352.0 / T) / (frN + f2 / frN)));

    *dLoss = alpha * dDist;
    return 0;
}

/* ------------------------------------------------------------------------------------------- */
/* Global EQ                                                                                    */

/* Biquad [b0, b1, b2, a1, a2] normalised by a0 (denominator 1 + a1 z^-1 + a2 z^-2) by the audio
 * EQ cookbook formulas at FS. Low/high pass are Butterworth (Q and gain unused), shelves have
 * slope 1 (Q unused). A disabled filter gives [1, 0, 0, 0, 0]; so does an unknown type, which
 * returns 1. */
static int biquad(const filter_t *flt, double t[5])
{
    double f, w0, cw, sw, A, alpha, sa, b0, b1, b2, a0, a1, a2;

    t[0] = 1; t[1] = t[2] = t[3] = t[4] = 0;
    if (!flt->enable) return 0;

    f = flt->freq;
    if (f > 0.49 * FS) f = 0.49 * FS;     /* the frequency table goes past Nyquist */
    w0 = TWO_PI * f / FS;
    cw = cos(w0);
    sw = sin(w0);
    A = pow(10.0, flt->gain / 40.0);

    switch (flt->type)
    {
    case FILTER_LOWPASS:
        alpha = sw / (2.0 * M_SQRT1_2);
        b0 = (1 - cw) / 2; b1 = 1 - cw; b2 = (1 - cw) / 2;
        a0 = 1 + alpha; a1 = -2 * cw; a2 = 1 - alpha;
        break;
    case FILTER_HIGHPASS:
        alpha = sw / (2.0 * M_SQRT1_2);
        b0 = (1 + cw) / 2; b1 = -(1 + cw); b2 = (1 + cw) / 2;
        a0 = 1 + alpha; a1 = -2 * cw; a2 = 1 - alpha;
        break;
    case FILTER_SHELV_LP:
        sa = 2 * sqrt(A) * sw / M_SQRT2;
        b0 = A * ((A + 1) - (A - 1) * cw + sa);
        b1 = 2 * A * ((A - 1) - (A + 1) * cw);
        b2 = A * ((A + 1) - (A - 1) * cw - sa);
        a0 = (A + 1) + (A - 1) * cw + sa;
        a1 = -2 * ((A - 1) + (A + 1) * cw);
        a2 = (A + 1) + (A - 1) * cw - sa;
        break;
    case FILTER_SHELV_HP:
        sa = 2 * sqrt(A) * sw / M_SQRT2;
        b0 = A * ((A + 1) + (A - 1) * cw + sa);
        b1 = -2 * A * ((A - 1) + (A + 1) * cw);
        b2 = A * ((A + 1) + (A - 1) * cw - sa);
        a0 = (A + 1) - (A - 1) * cw + sa;
        a1 = 2 * ((A - 1) - (A + 1) * cw);
        a2 = (A + 1) - (A - 1) * cw - sa;
        break;
    case FILTER_PARAMETRIC:
        alpha = sw / (2.0 * flt->Q);
        b0 = 1 + alpha * A; b1 = -2 * cw; b2 = 1 - alpha * A;
        a0 = 1 + alpha / A; a1 = -2 * cw; a2 = 1 - alpha / A;
        break;
    default:
        return 1;
    }
    t[0] = b0 / a0; t[1] = b1 / a0; t[2] = b2 / a0; t[3] = a1 / a0; t[4] = a2 / a0;
    return 0;
}

/* taps[m*5 + n] = [b0, b1, b2, a1, a2] of filter m, for the 5 filters. */
EXPORT int GetFilterTaps(filter_t *filter, float *taps)
{
    double t[5];
    int m, n, ret = 0;

    for (m = 0; m < NFILTERS; m++)
    {
        ret |= biquad(&filter[m], t);
        for (n = 0; n < 5; n++) taps[m * 5 + n] = (float)t[n];
    }
    return ret;
}

/* Response of the 5 filters in cascade at freq[i] Hz: mod[i] in dB, phase[i] in radians (sums
 * over the enabled filters; a disabled one adds exactly 0). */
EXPORT int GetFreqRespBin(filter_t *filter, float *freq, int nfreq, float *mod, float *phase)
{
    double t[5];
    int i, m, ret = 0;

    for (i = 0; i < nfreq; i++)
    {
        double db = 0, rad = 0;
        double complex z1 = cexp(-I * TWO_PI * freq[i] / FS);   /* z^-1 */
        for (m = 0; m < NFILTERS; m++)
        {
            double complex h;
            if (!filter[m].enable) continue;
            ret |= biquad(&filter[m], t);
            h = (t[0] + t[1] * z1 + t[2] * z1 * z1) / (1 + t[3] * z1 + t[4] * z1 * z1);
            db += 20.0 * log10(cabs(h));
            rad += carg(h);
        }
        mod[i] = (float)db;
        phase[i] = (float)rad;
    }
    return ret;
}
