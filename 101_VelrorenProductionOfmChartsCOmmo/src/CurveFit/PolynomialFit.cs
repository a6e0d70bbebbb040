/*
 * Fits a least-squares polynomial of the given Degree to chart points and draws it.
 * CalculateFitLine builds the normal equations and solves them by Gauss-Jordan elimination into
 * Coefficients, constant term first, then sets RSquared. A failed solve leaves an empty array.
 * GetFitLine reads Coefficients.Length, so CalculateFitLine must run before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Common.CurveFit
{
    class PolynomialFit : CurveFitType
    {
        public int Degree { get; set; }

        internal PolynomialFit()
        {
            Degree = 2;
        }

        public double[] Coefficients;

        public override string Name
        {
            get { return RegressionMethod.Polynomial.ToString(); }
        }

        public override void CalculateFitLine(List<Point> points)
        {
            
            try
            {
                // Any exception from the solve is swallowed, such as the ArithmeticException for a
                // singular system. The empty coefficients then make GetFitLine return no points
                // and GetY return 0 for every x.
                this.Coefficients = FindPolynomialLeastSquaresFit(points, Degree).ToArray();
            }
            catch
            {
                this.Coefficients = new double[0];
            }
           
            RSquared = ComputeRSquared(points, this.Coefficients);
        }

        public override List<Point> GetFitLine(double startX, double endX, double startY, double endY, int numberOfPoints)
        {
            var result = new List<Point>();
            // Samples the same way as the linear fit: numberOfPoints steps from startX up to but
            // not including endX. A y value outside the window is stored as NaN.
            Double dx = (endX - startX) / numberOfPoints;
            if (dx <= 0)
            {
                return result;
            }

            if (this.Coefficients.Length == 0)
            {
                return result;
            }

            Double x = startX;
            while (x < endX)
            {
                Double y = GetY(x, Coefficients);
                if (y > endY || y < startY)
                {
                    result.Add(new Point(x, Double.NaN));
                }
                else
                {
                    result.Add(new Point(x, y));
                }

                x += dx;
            }

            return result;
        }

        public override string GetEquation(string name, bool showName, bool showEquation, bool showR2)
        {
            string equation = GetPolynomialEquation();
            string r2 = "R2=" + RSquared.ToFitDisplayText();
            return this.BuildLabel(name, equation, r2, showName, showEquation, showR2);
        }

        /// <summary>
        /// Terms are written in index order as magnitude, "x" and the power index. Each later term
        /// is preceded by " + " or " - " from its sign, so coefficients 1, 2, −3 come out shaped
        /// like "y = 1x0 + 2x1 - 3x2".
        /// </summary>
        private string GetPolynomialEquation()
        {
            if (Coefficients == null)
            {
                return string.Empty;
            }

            var result = new StringBuilder();
            result.Append("y = ");
            for (int i = 0; i < Coefficients.Length; i++)
            {
                if (i > 0)
                {
                    result.Append(Coefficients[i] >= 0 ? " + " : " - ");
                }
                result.Append(Math.Abs(Coefficients[i]).ToFitDisplayText() + "x" + i);
            }
            return result.ToString();
        }


        /// <summary>
        /// Sums the squared residuals of the points against the polynomial given by coeffs.
        /// </summary>
        public double ErrorSquared(List<Point> points, double[] coeffs)
        {
            var result = points.Select(pt => pt.Y - GetY(pt.X, coeffs))
                .Select(dy => dy * dy)
                .Sum();
            return result;
        }

        // Find the least squares polynomial fit for a set of points.
        public static List<double> FindPolynomialLeastSquaresFit(List<Point> points, int degree)
        {
            // Allocate space for the linear system.
            double[,] matrix = new double[degree + 1, degree + 2];

            // Calculate the entries.
            for (int row = 0; row <= degree; row++)
            {
                // Calculate the right hand side.
                matrix[row, degree + 1] = 0;
                // Row r of the normal equations is Σc (Σ x^(r+c)) a_c = Σ x^r y. Both sides are
                // stored negated, which leaves the solution unchanged. There are degree+1
                // unknowns, and the right side sits in the last column.
                foreach (var pt in points)
                {
                    matrix[row, degree + 1] -= (Math.Pow(pt.X, row) * pt.Y);
                }

                // Calculate the left hand side.
                for (int col = 0; col <= degree; col++)
                {
                    matrix[row, col] = 0;
                    foreach (var pt in points)
                    {
                        matrix[row, col] -= Math.Pow(pt.X, col + row);
                    }
                }
            }

            // Solve the system.
            return GaussianElimination(matrix).ToList();
        }

        // Given an array of arrays, solve the linear system.
        private static double[] GaussianElimination(double[,] coeffs)
        {
            // Get the number of variables.
            int lastRow = coeffs.GetUpperBound(0);
            int lastCol = coeffs.GetUpperBound(1);

            // Do elimination.
            for (int row = 0; row <= lastRow; row++)
            {
                // Make sure this row has a non-zero
                // value in this column.
                if (coeffs[row, row] == 0)
                {
                    // This row has a zero in this column.
                    // Swap with a later row that has a non-zero
                    // value in this column if such a row exists.
                    for (int row2 = row + 1; row2 <= lastRow; row2++)
                    {
                        // A row is swapped in only when the diagonal entry is exactly zero, taking
                        // the first later row that has a nonzero value in this column.
                        if (coeffs[row2, row] != 0)
                        {
                            // Swap the rows.
                            for (int col = row; col <= lastCol; col++)
                            {
                                double tmp = coeffs[row, col];
                                coeffs[row, col] = coeffs[row2, col];
                                coeffs[row2, col] = tmp;
                            }
                            break;
                        }
                    }
                }

                // Make sure we found a row with a non-zero value.
                double pivot = coeffs[row, row];
                // No row could supply a pivot, so the system is singular. CalculateFitLine catches
                // this exception.
                if (pivot == 0)
                {
                    throw new ArithmeticException("There is no unique solution for these points.");
                }

                // Make this row's pivot 1.
                for (int col = row; col <= lastCol; col++)
                {
                    coeffs[row, col] /= pivot;
                }

                // For other rows, zero out this column.
                for (int row2 = 0; row2 <= lastRow; row2++)
                {
                    // Eliminating above as well as below the pivot leaves the identity on the
                    // left, so the last column holds the solution once every row is done. The
                    // passed matrix is changed in place.
                    if (row2 != row)
                    {
                        double bottom_value = coeffs[row2, row];
                        for (int row2_col = 0; row2_col <= lastCol; row2_col++)
                        {
                            coeffs[row2, row2_col] = coeffs[row2, row2_col]
                                - (coeffs[row, row2_col] * bottom_value);
                        }
                    }
                }
            }

            // Copy the solution vector.
            double[] results = new double[lastRow + 1];
            for (int row = 0; row <= lastRow; row++)
            {
                results[row] = coeffs[row, lastCol];
            }
            return results;
        }

        // Evaluate a polynomial at x.
        // a[0] + a[1] * x + a[2] * x^2 + ...
        private double GetY(double x, double[] coefficients)
        {
            // Builds each power of x by repeated multiplication. Coefficients 1, 2, 3 at x = 2
            // give 1 + 2·2 + 3·4 = 17, and an empty array gives 0.
            double result = 0;
            double power = 1;
            foreach (double factor in coefficients)
            {
                result += power * factor;
                power *= x;
            }
            return result;
        }

        public double RSquared;
        /// <summary>
        /// Computes 1 − residual sum of squares / total sum of squares, returning 0 for an empty
        /// list. An exact fit gives 1, and a fit worse than the mean gives a negative value.
        /// </summary>
        public double ComputeRSquared(List<Point> points, double[] coefficients)
        {
            if (points.Count == 0)
            {
                return 0;
            }
            double ymean = points.Sum(p => p.Y) / points.Count;
            double denominator = points.Sum(p => (p.Y - ymean) * (p.Y - ymean));
            double numerator = points.Sum(p => (p.Y - GetY(p.X, coefficients)) * (p.Y - GetY(p.X, coefficients)));
            double result = 1.0 - (numerator / denominator);
            return result;

        }
    }
}
