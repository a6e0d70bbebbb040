/*
 * Gives the presentation service one clustering engine for equipment, built with the equipment
 * cluster rules, and exposes the model item and connection services through read-only properties
 * that forward to the existing fields.
 */
#region Using directives

using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Properties;
using Velroren.Production.Engineering.Desktop.Services.Presentation;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

#endregion

namespace Velroren.Production.Engineering.Desktop.Services
{
    internal partial class PresentationService : IPresentationService
    {
        /// <summary>
        /// Static, so one engine is created for the type and shared by every PresentationService
        /// instance.
        /// </summary>
        private static readonly IGeographicClusterEngine<Equipment> ClusterEngine =
            new GeographicClusterEngine<Equipment>(new EquipmentClusterRules());

        // The item and connection services, under the names the other parts of this class read them by.
        private IPresentationModelItemService modelItemService => presentationModelItemService;

        private IPresentationConnectionService connectionService => presentationConnectionService;
    }
}
