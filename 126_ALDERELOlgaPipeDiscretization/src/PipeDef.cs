/*
 * Keeps one pipe of a pipeline as a list of cell lengths, together with per-cell work arrays that
 * PipeDiscretization.Discretize fills during its smoothing steps. The sizing constructor splits
 * the pipe into equal cells. Clone gives a copy whose vectors are separate from the source's.
 * Discretize sets IndexFixed and IndexNonFixed so it can find this pipe's cells in its
 * pipeline-wide arrays, and it skips the reshaping of any pipe whose Fixed flag is set.
 */
using System;

namespace ALDEREL.Olga.PipeDiscretization
{
    public class PipeDef: ICloneable
    {
        bool isFixed;
        /// <summary>
        /// Offset of this pipe's first cell among all cells of the pipeline, fixed pipes included;
        /// Discretize assigns it on every pass.
        /// </summary>
        int indexFixed;
        /// <summary>
        /// Offset of this pipe's first entry among the cells of non-fixed pipes only, fixed pipes
        /// being left out of that count.
        /// </summary>
        int indexNonFixed;
        vector<double> sectionLengths; // pipe sections lengths

        // the derivatives
        vector<double> dydx;
        /// <summary>
        /// During smoothing, Dgdx holds each cell's length recovered from its log size, and delX
        /// holds the step direction. The constructor sizes all three arrays to the initial cell
        /// count.
        /// </summary>
        vector<double> dgdx;
        vector<double> delX;
        /// <summary>
        /// Ratio Discretize computes so that the gradient, once corrected, keeps the pipe's total
        /// length unchanged.
        /// </summary>
        double multiplier;
        double length;

        /// <summary>
        /// Leaves every field unset; Clone relies on it and then fills each field itself.
        /// </summary>
        public PipeDef()
        {
        }
        /// <summary>
        /// Builds N equal cells with N = max(minN, ceil(length / maxL)), so no cell is longer than
        /// maxL. For example, length 10, minN 3 and maxL 3 give ceil(3.33) = 4 cells of 2.5 each.
        /// </summary>
        public PipeDef(double length, int minN, double maxL)
        {
            isFixed = false;
            indexFixed = 0;
            indexNonFixed = 0; 
            Multiplier = 0.0;

            SetLength(length);

            // initialize by minN cells
            int N = (minN > (int)Math.Ceiling(Length / maxL)) ? minN : (int)Math.Ceiling(Length / maxL);
            SetSectionLengths(new vector<double>(N));
            SetDydx(new vector<double>(N));
            SetDgdx(new vector<double>(N));
            SetDelX(new vector<double>(N));

            // distribute the cells evenly
            double dx = Length / (double)N;
            for (int i = 0; i < N; i++)
            {
                SectionLengths[i] = dx;
            }
        }

        public bool Fixed
        {
            get
            {
                return this.isFixed;
            }
        }

        public int  IndexFixed
        {
            get
            {
                return this.indexFixed;
            }
            set
            {
                this.indexFixed = value;
            }
        }

        public int IndexNonFixed
        {
            get
            {
                return this.indexNonFixed;
            }
            set
            {
                this.indexNonFixed = value;
            }
        }

        public vector<double> SectionLengths
        {
            get
            {
                return sectionLengths;
            }
        }
        
        public vector<double> Dydx
        {
            get
            {
                return this.dydx;
            }
        }

        public vector<double> Dgdx
        {
            get
            {
                return dgdx;
            }
        }

        public vector<double> DelX
        {
            get
            {
                return delX;
            }
        }

        public double Multiplier
        {
            get
            {
                return this.multiplier;
            }
            set 
            {
                this.multiplier = value;
            }
        }

        public double Length
        {
            get
            {
                return this.length;
            }
        }

        /// <summary>
        /// Follows SectionLengths alone; Discretize's remesh can grow that list past the size of
        /// the work arrays until the pipe is rebuilt.
        /// </summary>
        public int Count
        {
            get
            {
                return this.SectionLengths.Count;
            }
        }

        /// <summary>
        /// The vector copy constructor copies the doubles one by one, so changing the clone's cells
        /// leaves this pipe's cells as they were.
        /// </summary>
        public object Clone()
        {
            PipeDef c = new PipeDef();
            c.Multiplier = this.Multiplier;
            c.sectionLengths = new vector<double>(this.SectionLengths);
            c.delX = new vector<double>(this.DelX);
            c.dgdx = new vector<double>(this.Dgdx);
            c.dydx = new vector<double>(this.Dydx);
            c.isFixed = this.Fixed;
            c.indexFixed = this.IndexFixed;
            c.indexNonFixed = this.IndexNonFixed;
            c.length = this.Length;

            return c;
        }

        private void SetSectionLengths(vector<double> value)
        {
            sectionLengths = value;
        }


        private void SetFixed(bool value)
        {
            isFixed = value;
        }

        private void SetLength(double value)
        {
            length = value;
        }


        private void SetDydx(vector<double> value)
        {
            dydx = value;
        }


        private void SetDgdx(vector<double> value)
        {
            dgdx = value;
        }


        private void SetDelX(vector<double> value)
        {
            delX = value;
        }
    }
}
