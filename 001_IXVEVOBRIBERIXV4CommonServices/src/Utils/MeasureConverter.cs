/*
 * Converts lengths between microns, decipoints (720 per inch), inches and millimeters, rounding
 * most results with Math.Round's default to-even midpoint rule.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace IXVEVO.BRIBERIX.V4.Common.Services.Utils
{
    public static class MeasureConverter
    { 
        const double DecipointsPerInch = 720;
        const double MicronsPerInch = 25400; 
        const double MillimetersInInch = 25.4;


        // returns mm value
        public static double MicronsToMm(double microns)
        {
            // Rounded to one decimal, so 12345 microns gives 12.3 mm.
            return Math.Round((microns/1000.0), 1);
        }


        // returns inches value
        public static double MicronsToInches(double microns)
        {
            return Math.Round(microns/MicronsPerInch, 2);
        }

        public static double DecipointsToInches(double decipoints)
        {
            return Math.Round(decipoints / DecipointsPerInch, 2);
        }

        // returns micron value (precision: micron)
        public static int DecipointsToMicrons(int decipoints)
        {
            if (decipoints <= 0) { return 0; }

            // Multiplying first keeps precision. For example, 100 decipoints gives 2540000, which
            // divided by 720 is 3527.777..., rounded to 3527.78 and cut to 3527 by the cast.
            // Because of checked, a result beyond the int range throws OverflowException.
            return checked((int)DecipointsToInches(decipoints*MicronsPerInch));
        }


        public static double InchesToMm(double inches)
        {
            return inches*MillimetersInInch;
        }

        // returns mm value
        public static double DecipointsToMm(uint decipoints)
        { 
            // The inch value is rounded before scaling, so 1000 decipoints gives 1.39 in and about
            // 35.306 mm rather than 35.2777...
            return InchesToMm(DecipointsToInches(decipoints));
        }
    }
}
