using System;
using System.Linq;

namespace NORVOTOR.Utilities.Numerics
{
    /// <summary>
    /// Secant root finder that keeps the last two points and, separately, the closest point found
    /// on each side of zero. When a secant step lands on or outside that bracket, it falls back to
    /// bisection.
    /// </summary>
    public class SecantMethod
    {
        public Func<double, double> Function { get; set; }
        private double[] InitialGuesses { get; set; }
        public double Tolerance { get; set; }
        public int MaxIters { get; set; }

        /// <summary>
        /// -32767 marks "not set yet" in these arrays. A real guess or residual of exactly -32767
        /// is mistaken for unset.
        /// </summary>
        private double[] _indepVar = new double[] { -32767, -32767 };
        private double[] _errorVar = new double[] { 1, 1 };
        private double[] _indepBounds = new double[] { -32767, -32767 };
        private double[] _errorBounds = new double[] { -32767, -32767 };



        public SecantMethod (Func<double,double> func)
	    {
            Function = func;
            Tolerance = 1.0e-8;
            MaxIters = 500;
	    }

        public SecantMethod(Func<double, double> func, double tolerance, int maxIters)
	    {
            Function = func;
            Tolerance = tolerance;
            MaxIters = maxIters;
        }


        /// <summary>
        /// Needs at least two guesses. Returns the first point whose absolute residual is below
        /// Tolerance; otherwise the last point tried. The guesses count toward MaxIters: with 500
        /// and 2 guesses, 498 secant steps remain.
        /// </summary>
        public double FindRoot(params double[] initialGuesses)
        {
            InitialGuesses = initialGuesses;

            //Check for at least 2 initial guesses.
            if (InitialGuesses == null || InitialGuesses.Length < 2)
            {
                throw new InvalidOperationException("You must supply at least 2 initial guesses.");
            }

            //Reset everything
            Reset();

            double residue = 0;

            //Iterate through the initial guesses
            foreach (double indep in InitialGuesses)
            {
                residue = indep;

                //get the function value at the guessed point
                double error = Function.Invoke(residue);

                //if it meets the convergence criterion, return the independent value we guessed
                if (Math.Abs(error) < Tolerance)
                {
                    return indep;
                }

                //add it to our list of points.
                AddPoints(residue, error);
            }

            //Iterate to the max number of iterations, minus the number of initial guesses (we shouldn't need any more, but this protects it)
            int maxIters = MaxIters - InitialGuesses.Length;
            for (int i = 0; i < maxIters; i++)
            {
                //Get the next guess.
                residue = GetNextGuess();

                //get the function value
                double error = Function.Invoke( residue );

                //if it meets convergence criterion, return the guess
                if (Math.Abs(error) < Tolerance)
                {
                    return residue;
                }

                //otherwise add it to our list of points
                AddPoints(residue, error);
            }

            //return where we got to.
            return residue;
        }


        private void AddPoints(double indep, double error)
        {
            //Update points
            _indepVar[0] = _indepVar[1];
            _errorVar[0] = _errorVar[1];

            _indepVar[1] = indep;
            _errorVar[1] = error;




            // Slot 1 keeps the positive residual nearest zero and slot 0 the negative one nearest
            // zero. An exact zero residual goes into neither slot.
            if (_errorVar[1] > 0 && (-32767 == _errorBounds[1] || _errorVar[1] <= _errorBounds[1]))
            {
                _indepBounds[1] = _indepVar[1];
                _errorBounds[1] = _errorVar[1];
            }
            else if (_errorVar[1] < 0 && (-32767 == _errorBounds[0] || _errorVar[1] >= _errorBounds[0]))
            {
                _indepBounds[0] = _indepVar[1];
                _errorBounds[0] = _errorVar[1];
            }
        }


        private double GetIndepBoundsSpan()
        {
            return _indepBounds[1] - _indepBounds[0];
        }

        private double GetErrorBoundsSpan()
        {
            return _errorBounds[1] - _errorBounds[0];
        }


        private bool ErrorBoundsBracketed()
        {
            if (-32767 == _errorBounds[0] || -32767 == _errorBounds[1])
            {
                return false;
            }
            if (_errorBounds[1] >= 0 && _errorBounds[0] < 0)
            {
                return true;
            }

            if (_errorBounds[0] >= 0 && _errorBounds[1] < 0)
            {
                return true;
            }

            return false;
        }

        private double GetNextGuess()
        {
            double nextGuess = -32767;
            // FindRoot always adds at least two points first, so this only fails when the earlier
            // point is the -32767 marker.
            if (-32767 != _indepVar[0])
            {
                //make sure there's space between
                double deltaErr = _errorVar[1] - _errorVar[0];
                // Equal residuals give no slope, so the midpoint of the recorded bounds is used
                // instead, or of the last two points while no bracket exists.
                if (Math.Abs(deltaErr) < 1.0e-30)
                {
                    if (ErrorBoundsBracketed())
                    {
                        return (_indepBounds[1] + _indepBounds[0]) / 2;
                    }
                    return (_indepVar[1] + _indepVar[0]) / 2;
                }


                //estimate the slope
                double slope = ( _indepVar[1] - _indepVar[0] ) / deltaErr ;

                //where would this slope intercept
                nextGuess = _indepVar[1] - slope * _errorVar[1];

                //if we have bounds for the independent variable...
                if (-32767 != _indepBounds[0] && -32767 != _indepBounds[1])
                {
                    //make sure the guess isn't on the wrong side
                    //if it is, just bisect it
                    if (nextGuess >= Math.Max( _indepBounds[0], _indepBounds[1] )
                        || nextGuess <= Math.Min( _indepBounds[0], _indepBounds[1] ) )
                    {
                        //Average  the two to bisect
                        nextGuess = (_indepBounds[1] + _indepBounds[0]) / 2;
                    }
                }

                
            }

            return nextGuess;
        }

        

        /// <summary>
        /// Clears all state, so one instance can run FindRoot repeatedly.
        /// </summary>
        private void Reset()
        {
            _indepVar[0] = -32767;
	        _indepVar[1] = -32767;
        	
	        _errorVar[0] = 1;
            _errorVar[1] = 1;
		
	        _indepBounds[0] = - 32767;
	        _indepBounds[1] = -32767;

            _errorBounds[0] = -32767;
            _errorBounds[1] = -32767;
        }

    }
}
