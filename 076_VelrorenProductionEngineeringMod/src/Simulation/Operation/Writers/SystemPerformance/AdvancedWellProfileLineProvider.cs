/*
 * Holds three values given at construction and never changed: a profile line as an integer and
 * string pair, a gas-lift line and an inlet line. Nothing is validated, so null values are kept as
 * given.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    public class AdvancedWellProfileLineProvider
    {
        /// <summary>
        /// The tuple is returned as the same instance that was passed in.
        /// </summary>
        private readonly Tuple<int, string> profileLine;
        private readonly string gasliftLine;
        private readonly string inletLine;

        public AdvancedWellProfileLineProvider(Tuple<int, string> profileLine, string gasliftLine, string inletLine)
        {
            this.profileLine = profileLine;
            this.gasliftLine = gasliftLine;
            this.inletLine = inletLine;
        }

        public Tuple<int, string> ProfileLine
        {
            get
            {
                return profileLine;
            }
        }

        public string GasliftLine
        {
            get
            {
                return gasliftLine;
            }
        }

        public string InletLine
        {
            get
            {
                return inletLine;
            }
        }
    }
}
