/*
 * Abstract base for simulation components that turn an inlet FluidStream into an outlet stream
 * plus results; subclasses implement the two abstract SimulateSystem overloads, and LastResults
 * keeps one result set that only code in this assembly can set.
 */
using System;

namespace Velroren.Production.Simulation.Components
{	
	/// <summary>
	///  This class is a placeholder for simulation componenets like Pipe,
	///  pump etc
	/// </summary>
	internal abstract class PSSimulationComponent : PSComponent
	{
        private SimulationResults lastResults;

        public abstract FluidStream SimulateSystem(FluidStream istream, out SimulationResults[] results);
        public abstract FluidStream SimulateSystem(FluidStream istream, double outPress,
                                                   out FluidStream newIStream, out SimulationResults[] results);
        /// <summary>
        /// Not abstract, so subclasses may leave it out; calling it without an override throws
        /// NotImplementedException.
        /// </summary>
        public virtual FluidStream SimulateSystem(FluidStream istream, double outPress, out SimulationResults[] results)
        {
            throw new System.NotImplementedException("Override this method to provide implementation");
        }

        public SimulationResults LastResults
        {
            get { return lastResults; }
            internal set { lastResults = value; }
        }
	}
}
