/*
 * Declares a valve catalogue entry identified by manufacturer, model and type strings. It holds a
 * nominal diameter, an integer Position and a collection of IImplValveCoefficient rows, each
 * pointing back through its ValveCatalogData property.
 */
using System;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IImplValveCatalogData : IImplModelItem, System.IEquatable<IImplValveCatalogData>
    {
        IDomainObjectCollection<IImplValveCoefficient> Coefficients { get; }

        [DefaultValue("")]
        string Manufacturer { get; set; }

        [DefaultValue("")]
        string Model { get; set; }

        [UnitMeasurement("Inside_Diameter")]
        [DefaultValue(double.NaN)]
        double NominalDiameter { get; set; }

        /// <summary>
        /// Position defaults to int.MinValue, the most negative int.
        /// </summary>
        [DefaultValue(int.MinValue)]
        int Position { get; set; }

        [DefaultValue("")]
        string Type { get; set; }
    }
}
