/*
 * Defines the shared shape of a chart curve fit. A caller passes points to CalculateFitLine, which
 * stores the fitted parameters in the subclass. It then asks GetFitLine for plot points inside an
 * x and y window and GetEquation for a label. Each subclass builds its own text and hands it to
 * BuildLabel.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.Common.CurveFit
{
    public abstract class CurveFitType
    {
        public abstract string Name { get; }
        public abstract void CalculateFitLine(List<Point> points);
        public abstract List<Point> GetFitLine(double startX, double endX, double startY, double endY, int numberOfPoints);
        public abstract string GetEquation(string name, bool showName, bool showEquation, bool showR2);

        /// <summary>
        /// Parts that are hidden or blank get no separator. For example, name "Fit" and R2 "R2=0.9"
        /// with the equation hidden give "Fit : R2=0.9".
        /// </summary>
        protected string BuildLabel(string name, string equation, string r2, bool showName, bool showEquation, bool showR2)
        {
            var result = new StringBuilder();
            if (showName && !string.IsNullOrWhiteSpace(name))
            {
                result.Append(name);
            }
            if (showEquation && !string.IsNullOrWhiteSpace(equation))
            {
                if (result.Length > 0)
                {
                    result.Append(": ");
                }
                result.Append(equation);
            }
            if (showR2 && !string.IsNullOrWhiteSpace(r2))
            {
                if (result.Length > 0)
                {
                    result.Append(" : ");
                }
                result.Append(r2);
            }
            return result.ToString();
        }
    }
}
