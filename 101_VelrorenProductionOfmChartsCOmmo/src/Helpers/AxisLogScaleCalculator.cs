using System;

namespace Velroren.Production.Ofm.Charts.Common.Helpers
{
    public class AxisLogScaleCalculator
    {
        public double Minimum { get; protected set; } //Minimum for the Log Scale
        public double Maximum { get; protected set; } //Maximum for the Log Scale
        public int NumIntervals { get; protected set; } //Number of intervals in  the Log Scale

        public AxisLogScaleCalculator(double low, double high)
        {
            const int logSize = 10; //variable containing the logSize

            // A log axis cannot start at or below zero. The low end is moved to 1 only when high
            // is above 1.
            if ((low <= 0) && (high > 1))
            {
                low = 1;    // Set low to 1 if low <= 0
            }

            // NaN or infinite bounds, or a low end still at or below zero, fall back to one decade from 1 to 10.
            if (double.IsNaN(low) || double.IsNaN(high) || double.IsInfinity(low) || double.IsInfinity(high) || (low <= 0))
            {
                Minimum = 1;    //Minimum is initialized to 1
                Maximum = 10;   //Maximum is initialized to 10
                NumIntervals = 1;   //There is only one increment
                return;
            } 

            // Bounds are widened out to whole decades. For example, low 3 and high 450 give
            // exponents 0 and 3, so the axis runs 1 to 1000 with 3 intervals.
            var interimMinimum = (int)Math.Floor(Math.Log(low)/Math.Log(logSize)); //Minimum decade the exponent for low
            var interimMaximum = (int)Math.Ceiling(Math.Log(high)/Math.Log(logSize)); //Maximum decade the exponent for high
            var interimNumIncrements = interimMaximum - interimMinimum; //Number of increments

            Minimum = Math.Pow(logSize, interimMinimum); //Minimum increment min = 10 ^ interimMinimum
            Maximum = Math.Pow(logSize, interimMaximum); //Maximum increment max = 10 ^ interimMaximum
            NumIntervals = interimNumIncrements; //Number of increments between interimMinimum and interimMaximum
        }
    }
}
