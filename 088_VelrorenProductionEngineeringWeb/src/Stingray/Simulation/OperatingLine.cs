/*
 * Stores a two-point line as separate X and Y pairs, either from given bounds or filled with NaN,
 * and offers them joined as one sequence.
 */
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.WebApi.Stingray.Simulation
{
    /// <summary>
    /// Класс для ускорения отрисовки графиков на клиенте, при передачи можно закодировать две точки одновременно
    /// </summary>
    public class OperatingLine
    {
        public OperatingLine(double minx, double maxx, double miny, double maxy)
        {
            this.XArray = new[] { minx, maxx };
            this.YArray = new[] { miny, maxy };
        }

        public OperatingLine()
        {
            // With no bounds, both points are NaN, so the arrays are never null.
            this.XArray = new[] { double.NaN, double.NaN };
            this.YArray = new[] { double.NaN, double.NaN };
        }

        public IEnumerable<double> XArray { get; private set; }

        public IEnumerable<double> YArray { get; private set; }

        public IEnumerable<object> XYArray
        {
            // Returns one element, e.g. (0, 10, 1, 5) becomes [[0, 10, 1, 5]].
            get { return new[] { XArray.Concat(YArray) }; }
        }
    }
}
