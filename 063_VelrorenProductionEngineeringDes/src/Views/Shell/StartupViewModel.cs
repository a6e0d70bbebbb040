/*
 * Builds the startup shell content: one workspace-type view-model for each WorkspaceType value
 * except Manipulator and Unknown, a license view-model and a recent-workspaces view-model, each
 * passed through RegisterContent as it is created. The license view-model receives the
 * feature-enumeration task and the license-check function unchanged; this class never awaits or
 * calls them itself.
 */
using Velroren.Production.Engineering.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
	#region Class: StartupViewModel

	/// <summary>
	/// Shell view content - view-model
	/// </summary>
	internal class StartupViewModel : ViewModel
	{
		#region Constructors

		/// <summary>
		/// Constructs a new instance of <see cref="StartupViewModel"/>
		/// </summary>
		public StartupViewModel(Task<IEnumerable<LicensedFeature>> enumLicensedFeaturesTask, Func<LicensedFeature, CancellationToken, bool> checkLicenseFunc)
		{
			WorkspaceTypes =
				new ObservableCollection<WorkspaceTypeViewModel>();
			// Enum.GetValues returns the values sorted by their underlying numbers, so the
			// workspace types appear in that order.
			foreach (var wt in Enum.GetValues(typeof(Model.StandardDomain.WorkspaceType)).Cast<Model.StandardDomain.WorkspaceType>())
				if (wt != Model.StandardDomain.WorkspaceType.Manipulator &&
				    wt != Model.StandardDomain.WorkspaceType.Unknown)
					WorkspaceTypes.Add(RegisterContent(new WorkspaceTypeViewModel(wt)));
			LicenseViewModel =
				RegisterContent(new LicenseViewModel(enumLicensedFeaturesTask, checkLicenseFunc));
			RecentWorkspacesViewModel =
				RegisterContent(new RecentWorkspaceViewModel());
		}

		#endregion

		#region Properties

		/// <summary>
		/// Workspace types collection
		/// </summary>
		public ObservableCollection<WorkspaceTypeViewModel> WorkspaceTypes { get; private set; }

		/// <summary>
		/// View-model of Recent workspace selection
		/// </summary>
		public RecentWorkspaceViewModel RecentWorkspacesViewModel { get; private set; }

		public LicenseViewModel LicenseViewModel { get; private set; }

		#endregion

		#region Properties [Override/Public]

		/// <summary>
		/// Title of shell
		/// </summary>
		public override string Title
		{
			// Read from the string resource on every get rather than stored.
			get
			{
				return Model.StandardDomain.Properties.CoreStrings.Pipesim;
			}
		}

		#endregion
	}

	#endregion
}
