/*
 * Holds process-wide state about the open workspace in static fields: where it came from, which
 * location was requested, whether it is a server workspace, whether it has unsaved changes and
 * whether the license is valid. It also supplies the name of the case studies folder.
 * OriginatingWorkspaceLocation, IsServerWorkspace and IsLicenseValid have internal setters, while
 * SpecifiedLocation and IsWorkspaceDirty can be set from any code.
 */
namespace Velroren.Production.Engineering.Desktop
{
    using System.Data.Common;
    using System.Runtime.CompilerServices;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.CommonInterfaces;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Delfi;

    public static class WorkspaceRuntimeInfo
    {
        #region Properties

        private static string originatingWorkspaceLocation;
        private static string specifiedLocation;

        private static bool isServerWorkspace;
        private static bool isWorkspaceDirty;
        private static bool isLicenseValid;


        public static string OriginatingWorkspaceLocation
        {
            get
            {
                return originatingWorkspaceLocation;
            }

            internal set
            {
                // The value is stored first and then copied to the current data root's model path;
                // with no current root or no model, only the static field changes.
                originatingWorkspaceLocation = value;
                  //Data is shared with the new workspace server infra. Problem being:WorkspaceConnectionInfo needs this value to open Ocean or PIPS 2017 
                if (WorkspaceDataRoot.Current != null && WorkspaceDataRoot.Current.Model != null)
                 WorkspaceDataRoot.Current.Model.ProjectFullPath = originatingWorkspaceLocation;
             
            }
        }

        /// <summary>
        /// Location to be opened (workspace, model database or case studies)
        /// </summary>
        public static string SpecifiedLocation
        {
            get
            {
                return specifiedLocation;
            }

            set
            {
                specifiedLocation = value;
            }
        }

        public static bool IsServerWorkspace
        {
            get
            {
                return isServerWorkspace;
            }

            internal set
            {
                isServerWorkspace = value;
            }
        }

        public static bool IsWorkspaceDirty
        {
            get
            {
                return isWorkspaceDirty;
            }

            set
            {
                isWorkspaceDirty = value;
            }
        }

        public static bool IsLicenseValid
        {
            get
            {
                return isLicenseValid;
            }

            internal set
            {
                isLicenseValid = value;
            }
        }

        public static string InstallCaseStudiesDirectoryName
        {
            get
            {
                // The same constant name is returned on every read, with no path attached.
                return "Case Studies";
            }
        }

        #endregion
    }
}
