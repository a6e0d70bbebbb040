using System;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Internals;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection.SqlCeClient;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection
{
	/// <summary>
	/// DataSource Service module that provides implementation of AbstractDataSourceServiceProvider class
	/// once the DBMSKind is known.
	/// </summary>
	internal sealed class DataSourceServiceModule : ILegacyModule, IDisposable
	{
		#region Implements ILegacyModule

		/// <summary>
		/// Disintegrate the module.
		/// </summary>
		void ILegacyModule.Disintegrate()
		{
			// Removal keys must match exactly the (type, service type) pairs registered in
			// Initialize.
			NuSystem.Services.RemoveService( typeof( global::System.Data.SqlClient.SqlClientFactory ), typeof( AbstractDataSourceServiceProvider ) );

			NuSystem.Services.RemoveService( typeof( global::System.Data.SqlClient.SqlConnection ), typeof( AbstractDataSourceServiceProvider ) );

			// Removes the SqlCe registrations only if the SqlCe assembly is loaded, mirroring
			// Initialize.
			DisintegrateModuleForSqlCeClient();
		}

		/// <summary>
		/// Initialize the module.
		/// </summary>
		void ILegacyModule.Initialize()
		{
			// Add SqlDataSourceServiceProvider service under key := (Type of SqlClientFactory, Type of AbstractDataSourceServiceProvider)
			NuSystem.Services.AddService( 
				typeof( global::System.Data.SqlClient.SqlClientFactory ),
				typeof( AbstractDataSourceServiceProvider ),
				new global::System.ComponentModel.Design.ServiceCreatorCallback( SqlDataSourceServiceProvider.ServiceCreator ) );

			// Add SqlDataSourceServiceProvider service under key := (Type of SqlConnection, Type of AbstractDataSourceServiceProvider)
			NuSystem.Services.AddService( 
				typeof( global::System.Data.SqlClient.SqlConnection ),
				typeof( AbstractDataSourceServiceProvider ),
				new global::System.ComponentModel.Design.ServiceCreatorCallback( SqlDataSourceServiceProvider.ServiceCreator ) );

			// Registers SqlCe providers only after the SQL Server ones, and only if the SqlCe
			// assembly was loaded.
			InitializeModuleForSqlCeClient();
		}

		/// <summary>
		/// Integrate the module.
		/// </summary>
		void ILegacyModule.Integrate()
		{
		}

		/// <summary>
		/// Integrate the UI services.
		/// </summary>
		void ILegacyModule.IntegratePresentation()
		{
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Holds no resources; registrations are removed in Disintegrate, not here.
		/// </summary>
		void IDisposable.Dispose()
		{}

		#endregion

		/// <summary>
		/// Initialize the module for SqlCe client
		/// </summary>
		private void InitializeModuleForSqlCeClient()
		{
			// It is possible that the SqlCe is not even loaded
			if (SqlCeLateBinding.Assembly != null)
			{
				// Ask the configuration manager which DB service we should use based on the content of 
				// the configuration file.
				IDatabaseService dbService = ServiceDirectory.GetService<IDatabaseService>();

				// for the specific SqlCe client specific ones
				NuSystem.Services.AddService( 
					dbService.GetFactory().GetType(),
					typeof( AbstractDataSourceServiceProvider ),
					new global::System.ComponentModel.Design.ServiceCreatorCallback( SqlCeDataSourceServiceProvider.ServiceCreator ) );

				// Registering under both the factory type and the connection type lets a lookup by
				// either one resolve to the SqlCe provider.
				NuSystem.Services.AddService( 
					dbService.ConnectionType,
					typeof( AbstractDataSourceServiceProvider ),
					new global::System.ComponentModel.Design.ServiceCreatorCallback( SqlCeDataSourceServiceProvider.ServiceCreator ) );
			}	// end if
		}

		/// <summary>
		/// Disintegrate the module
		/// </summary>
		private void DisintegrateModuleForSqlCeClient()
		{
			// It is possible that the SqlCe is not even loaded
			if (SqlCeLateBinding.Assembly != null)
			{
				// Ask the configuration manager which DB service we should use based on the content of 
				// the configuration file.
				IDatabaseService dbService = ServiceDirectory.GetService<IDatabaseService>();

				// The factory and connection types are taken from the database service again, so
				// that service must still report the same types it reported during Initialize.
				NuSystem.Services.RemoveService( 
					dbService.GetFactory().GetType(),
					typeof( AbstractDataSourceServiceProvider ) );

				NuSystem.Services.RemoveService( 
					dbService.ConnectionType,
					typeof( AbstractDataSourceServiceProvider ) );
			}	// end if
		}
	}
}
