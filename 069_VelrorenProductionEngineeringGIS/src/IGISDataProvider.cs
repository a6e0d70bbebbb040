/*
 * Declares a contract that looks up a geographic presentation item by DurableId, and a set of
 * string constants that name GIS checkbox command parameters.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.GISNetwork.Shape;
using Velroren.Production.Engineering.GISNetwork.Views;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.GISNetwork
{
    public interface IGISPresentationItemProvider
    {
        /// <summary>
        /// This follows the try pattern, so callers should check the returned bool before they use
        /// the out item.
        /// </summary>
        bool TryGetGISPresentationItem(DurableId durableId, out Services.IGeographicPresentation item);
    }


    /// <summary>
    /// Each value matches its constant's name. Because these are const, referencing assemblies
    /// compile the values in, so changing one means rebuilding those assemblies.
    /// </summary>
    public static class GISCheckBoxCommandParameter
    {
        public const string ProfileDirection = "ProfileDirection";
        public const string Overview = "Overview";
        public const string Legend = "Legend";
        public const string Cluster = "Cluster";
        public const string ElevationPoints = "ElevationPoints";
        public const string GISNodes = "GISNodes";
        public const string GISComments = "GISComments";
        public const string ShowNodeLabels = "ShowNodeLabels";
        public const string ShowConnectionLabels = "ShowConnectionLabels";
        public const string ResultGradient = "ResultGradient";
    }




}
