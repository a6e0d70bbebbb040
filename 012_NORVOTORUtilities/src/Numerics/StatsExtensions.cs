/*
 * Provides extension methods over number sequences for the mean, population standard deviation,
 * interpolated percentile, median and median absolute deviation, plus a random subset picker. The
 * spread methods build on the center methods: StandardDeviation calls Average, and
 * MedianAbsoluteDeviation calls Median twice. Average and StandardDeviation return -32767 for an
 * empty sequence, while Percentile and Median throw. Several methods enumerate the source more
 * than once, so the sequence should give the same values on every pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVOTOR.Utilities.Numerics
{
    public static class StatsExtensions
    {
        /// <summary>
        /// Adds values in one pass. On an empty sequence it returns -32767, with sum left at -32767
        /// and count at 0.
        /// </summary>
        public static double Average(this IEnumerable<double> source, out double sum, out int count)
        {
            sum = -32767;
            count = 0;
            var averageValue = 0.0;


            foreach (var d in source)
            {
                averageValue = averageValue + d;
                count = count + 1;
                
            }


            if (count > 0)
            {
                sum = averageValue;
                return averageValue / count;
            }
            return -32767;
        }



        public static double StandardDeviation(this IEnumerable<double> source)
        {
            double average;
            double sum;
            int count;

            return StandardDeviation(source, out average, out sum, out count);
        }

        /// <summary>
        /// Divides by count rather than count - 1, giving the population value. For
        /// {2,4,4,4,5,5,7,9} the mean is 5, the squared differences sum to 32, and sqrt(32/8) = 2.
        /// </summary>
        public static double StandardDeviation(this IEnumerable<double> source, out double average, out double sum, out int count)
        {
            average = source.Average(out sum, out count);

            if (-32767 == average || 0 == count)
            {
                return -32767;
            }


            var diffSum = 0.0;

            foreach (var d in source)
            {
                var diff = d - average;
                diffSum = diffSum + diff * diff;
            }






            return Math.Sqrt(diffSum / count);

        }


        /// <summary>
        /// Takes a fraction from 0.0 to 1.0 and interpolates linearly between sorted neighbours.
        /// For {10,20,30,40} at 0.5, the index is 1.5, so 20*0.5 + 30*0.5 = 25.
        /// </summary>
        public static double Percentile(this IEnumerable<double> source, double percentile)
        {
            var numElements = source.Count();
            if ( numElements == 0) throw new System.InvalidOperationException("Sequence contains no elements");
            if (percentile < 0.0 || percentile > 1.0) { throw new System.ArgumentOutOfRangeException("percentile", "Percentile must be between 0.0 and 100.0"); }
            
            var sortedData = source.ToArray();
            Array.Sort(sortedData);

            var fltIndex = percentile * (sortedData.Length - 1);

            var intIndex = (int)fltIndex;
            var delta = fltIndex - intIndex;

            // At percentile 1.0 the index is the last one, so there is no right neighbour and that
            // element is returned as is.
            if(intIndex + 1 < sortedData.Length)
            {
                return (sortedData[intIndex]) * (1.0 - delta) + (sortedData[intIndex + 1]) * delta;
            }

            return (sortedData[intIndex]);  
            
            
        }

        public static double Median<T>(this IEnumerable<T> source,Func<T,double> selector)
        {
            return Median(source.Select(selector));
        }

        /// <summary>
        /// Sorts a copy, so the source is left unchanged. For an even count it averages the two
        /// middle elements: {3,1,4,2} sorts to 1,2,3,4, and (3+2)/2 = 2.5.
        /// </summary>
        public static double Median(this IEnumerable<double> source)
        {
            var sortedList = source.ToList();

            var n = sortedList.Count();

            if ( n == 0 ) throw new System.InvalidOperationException("Sequence contains no elements");

            sortedList = sortedList.OrderBy(x => x).ToList();


            


            var i = n / 2;
            var median = Convert.ToDouble(sortedList.ElementAt(i));

            if (n % 2 == 0)
                median = (median + Convert.ToDouble(sortedList.ElementAt(i - 1))) / 2;

            return median;
        }


        public static double MedianAbsoluteDeviation(this IEnumerable<double> source)
        {
            double median;
            return source.MedianAbsoluteDeviation(out median);
        }

        

        /// <summary>
        /// Returns the median of the distances from the median. For {1,2,3,4,100} the median is 3,
        /// the distances are 2,1,0,1,97, and the result is 1, so the 100 has little effect.
        /// </summary>
        public static double MedianAbsoluteDeviation(this IEnumerable<double> source,out double median)
        {
            median = source.Median();

            if (-32767 == median || source.Any() == false)
            {
                return -32767;
            }

            var  absDeviations = new List<double>();

            foreach(double d in source)
            {
                var deviation = d - median;
                absDeviations.Add(Math.Abs(deviation));
            }

            return absDeviations.Median();


        }

        /// <summary>
        /// Picks each item with probability needed/remaining. When needed equals remaining the
        /// probability is 1, so exactly sampleSize items come back when sampleSize is no more than
        /// Count, in source order. The picking runs only as the result is enumerated.
        /// </summary>
        public static IEnumerable<T> RandomSample<T>(this ICollection<T> source, int sampleSize)
        {
            int numNeeded = sampleSize;
            int numAvailable = source.Count;
            foreach (var sample in source)
            {
                if (numNeeded == 0)
                    break;
                double prob = ((double)numNeeded) / ((double)numAvailable--);

                if (_random.NextDouble() <= prob)
                {
                    numNeeded--;
                    yield return sample;
                }
            }
        }

        private static Random _random = new Random();

    }
}
