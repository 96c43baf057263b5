/*
 * Static geometry formulas that compute tube surfaces and area ratios from dimensions and counts.
 */
using System;
using System.Data.OleDb;
using clUtilities;

namespace IXRERA
{
    public class cGeoUtil
    {
        /// <summary>
        /// Gives the circular area πD²/4 times NTTC over HA: DPO 0.02, NTTC 1, HA 0.01 give about
        /// 0.0314.
        /// </summary>
        public static double Get_SurfaceRatio(double X, double gFlag, double HA, double DPO, double NTTC = 1)
        {
            return Math.PI * Math.Pow(DPO, 2) / 4 * NTTC / HA;
        }


        /// <summary>
        /// NT=100, LT=2, DL=0.1, SurM=0.05 give 9.5; with NC=2 and NC_ON=1 the result is 4.75.
        /// </summary>
        public static double CalculateTubesSurface(double LT, double DL, double SurM, double NT, double NC = 1, double NC_ON = 1)
        {
            return NT * (LT - DL) * SurM * NC_ON / NC;
        }


        public static double Get_SurfRatioNoz(double DShell, double HWin, double NC, double DNoz, ref long lngErr, ref string sErrMsg)
        {
            // -1E+35 serves as the "no result" value returned when lngErr is positive.
            double SurfRatioNoz = -1E+35f, IHCFA = -1E+35f, dNozSurface = Math.PI * Math.Pow(DNoz, 2) / 4;

            Calc_IHCFA(DShell, HWin, NC, ref IHCFA, ref lngErr, ref sErrMsg);
            if (lngErr > 0)
                return SurfRatioNoz;
            SurfRatioNoz = dNozSurface * NC / IHCFA;
            return SurfRatioNoz;
        }

        /// <summary>
        /// Computes the area only when dblArea is not already positive: DShell 0.5, HWin 0.05, NC 3
        /// give (0.5-0.1-0.01)*0.5 = 0.195.
        /// </summary>
        private static void Calc_IHCFA(double DShell, double HWin, double NC, ref double dblArea, ref long lngErr, ref string sErrMsg)

        {
            if (dblArea > 0)
                return;

            dblArea = (DShell - (HWin * 2) - (NC - 1) * 0.005) * DShell;
        }
    }
}
