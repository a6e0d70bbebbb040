using Velroren.Production.Common.Diagnostics;
using System.Collections.Generic;
using System.Security;

namespace Velroren.Production.Ofm.SecurityProviderInterfaces
{
   /// <summary>
   /// Minimal interface for a security provider
   /// </summary>
   public interface ISecurityProvider
   {
      /// <summary>
      /// Gets a short name for this security provider.
      /// </summary>
      string Name { get; }

      /// <summary>
      /// Intercepts the caller before opening the workspace.
      /// </summary>
      /// <param name="workspaceId">   Unique identifier for the current workspace. Useful when more than one</param>
      /// <param name="status">        Diagnostics handling object</param>
      /// <param name="pathToWorkspaceFile">   The path to the workspace file being opened.</param> 
      void BeforeOpenWorkspaceFile(int workspaceId, IStatus status, string pathToWorkspaceFile);

      /// <summary>
      /// Notification that the workspace has been opened and initialized.
      /// </summary>
      /// <param name="workspaceId">   Unique identifier for the current workspace. Useful when more than one</param>
      /// <param name="status">        Diagnostics handling object</param>
      /// <param name="successfullyOpened">A flag whether or not the workspace file was successfully opened.</param>
      void AfterOpenWorkspaceFile(int workspaceId, IStatus status, bool successfullyOpened);

      /// <summary>
      /// Notification that the workspace is about to be closed, but is still available for inspection.
      /// This can be used to save workspace specific user information like bookmarks to the workspace file, for e.g..
      /// </summary>
      /// <param name="workspaceId">   Unique identifier for the current workspace. Useful when more than one</param>
      /// <param name="status">        Diagnostics handling object</param>
      /// <param name="pathToWorkspaceFile">   The path to the workspace file being closed.</param>
      void AfterCloseWorkspaceFile(int workspaceId, IStatus status, string pathToWorkspaceFile);

      /// <summary>
      /// Asks the security provider for the stand-in password given the connection header properties and the sanitized connection string.
      /// </summary>
      /// <param name="workspaceId">   Unique identifier for the current workspace. Useful when more than one</param>
      /// <param name="status">        Diagnostics handling object</param>
      /// <param name="dataSourceProperties">
      /// Header information of the connection. Contains all properties from the (rec|prd) file including "ConnectionString", "DataSource", and "Scheme".
      /// </param>
      /// <param name="connectionString">
      /// The database connection string obtained from striping user ID, password and TNSNAME from the full connection string
      /// </param>
      /// <param name="completedConnectionString">If no exception was thrown, contains the complete database connection string</param>
      /// <returns>
      /// True if the connection string was completed, false if otherwise
      /// </returns>
      bool TryCompleteConnectionString(int workspaceId, IStatus status, Dictionary<string, string> dataSourceProperties, string connectionString, out SecureString completedConnectionString);
   }
}
