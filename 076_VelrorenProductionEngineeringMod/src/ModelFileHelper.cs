using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Windows;
using Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins.DataSources._Base;
using Velroren.Production.Engineering.Model.Infrastructure.Unit;
using Velroren.Production.Engineering.Simulation.TransientSolverModel.Wrapper.PipesimCSLink;
using Avro.Specific;
using Avro.IO;
using Production.Common.Diagnostics.Logging;
using Velroren.Production.Engineering.Model.Infrastructure.FileFormatters;
using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Engineering.Model.Infrastructure.Model;
using Velroren.Production.Engineering.Simulation.CommonBase;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    internal static class ModelFileHelper
    {
        public static Model GetCurrentWorkspaceModel()
        {
            if (WorkspaceDataRoot.Current != null)
                return WorkspaceDataRoot.Current.Model;

            return null;
        }
    }
}
