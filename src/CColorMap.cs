/*
 * Builds a color gradient: the constructor stores the base colors and allocates n slots for each
 * adjacent pair, and CreateStdMap fills those slots by linear interpolation at one alpha. With
 * fewer than two base colors every array stays null, so Length and CreateStdMap would fail.
 */
using System;
using System.Drawing;

namespace LiAr
//-------------------------------------------------------------------------
{
    class    CColorMap
    //=====================================================================
    {
        uint            n;
        Color[]    cmap;
        Color[]    cbase;

        //---------------
        public CColorMap(Color[] cb, uint nc)
        //===============
        {
            if (cb.Length >= 2)
            {
                n = nc;
                cbase = cb;
                // Example: three base colors with nc=10 give 20 entries, and the last base color
                // itself is never stored.
                cmap = new Color[n*(cbase.Length - 1)];
            }
            else
            {
                n = 0;
                cmap = null;
                cbase = null;
            }
        }

        //------------
        ~CColorMap()
        //============
        {
        }

        //------------------------
        public Color[] Map
        //========================
        {
            get { return cmap; }
        }

        //---------------------------
        public Color[] Base
        //===========================
        {
            get { return cbase; }
        }

        //---------------------------
        public int Length
        //===========================
        {
            get { return cmap.Length; }
        }

        //-----------------------
        public void CreateStdMap(int alpha)
        //=======================
        {
            float cr, cg, cb;
            int r, g, b;
            for (int c = 0; c < (cbase.Length - 1); c++)
            {
                // Per-step change for this pair, e.g. R going from 255 to 0 with n=4 gives -63.75.
                cr = (cbase[c + 1].R - cbase[c].R) / (float)n;
                cg = (cbase[c + 1].G - cbase[c].G) / (float)n;
                cb = (cbase[c + 1].B - cbase[c].B) / (float)n;
                for (int i = 0; i < n; i++)
                {
                    // With that step, i=1 rounds -63.75 to -64, giving R=191.
                    r = cbase[c].R + Convert.ToInt16(Math.Round(i*cr));
                    g = cbase[c].G + Convert.ToInt16(Math.Round(i*cg));
                    b = cbase[c].B + Convert.ToInt16(Math.Round(i*cb));
                    // Segment c occupies indices c*n through c*n+n-1.
                    cmap[c*n+i] = Color.FromArgb(alpha, r, g, b);
                }
            }
        }
    }
}
