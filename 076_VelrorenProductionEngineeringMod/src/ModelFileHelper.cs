/*
 * Returns the model of the current workspace data root, or null when no workspace is current, so
 * callers must check the result before using it.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Windows;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Avro.Specific;
using Avro.IO;
using Velroren.Production.Common.ActiveServices;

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
