/*
 * Holds an in-memory description of one gas-lift valve as an IGasliftValve. It carries catalog
 * fields such as manufacturer, series and port geometry, plus UniqueID, MD, TVD and temperature
 * that a design places on it.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using System;

namespace Velroren.Production.Engineering.Simulation.Gaslift.Design.ValveDesign
{
    public class ValveProperties : IGasliftValve
    {
        /// <summary>
        /// The default new Guid() equals Guid.Empty, and Parent is fixed once the object is
        /// constructed.
        /// </summary>
        public ValveProperties(Guid parent = new Guid())
        {
            Parent = parent;
        }

        public int UniqueID { get; set; }

        public Guid Parent { get; private set; }

        public string Manufacturer { get; set; }

        public string Series { get; set; }

        public string Name { get; set; }

        public string ValveType { get; set; }

        public double ValveSize { get; set; }

        public double PortSize { get; set; }

        public double PortArea { get; set; }

        public double BellowArea { get; set; }

        public double DpToFullyOpen { get; set; }

        public double DischargeCoefficient { get; set; }

        public double TVD { get; set; }

        public double MD { get; set; }

        public double Temperature { get; set; }
    }
}
