/*
 * Shows the study list for selection and keeps it matched to the study service in both directions.
 * Choosing an item opens its study through the service, and a change of current study in the
 * service moves the selection, refreshing the list first if that study is missing. The list
 * refreshes when the set of studies changes or when the study facade accessor reports a Name
 * change. Selection is blocked while the task service has running tasks, and task changes re-raise
 * IsSelectionAllowed so bindings re-read it. Edit, delete and new study buttons bind to commands
 * from the commands service.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Ribbon;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
	#region Class: StudySelectionViewModel

	/// <summary>
	/// Selection view-model for study
	/// </summary>
	public class StudySelectionViewModel : SelectionTraversalDefinition<StudyViewModel>
	{
		#region Constructors

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public StudySelectionViewModel()
			: this(ServiceDirectory.GetService<IStudyService>(), ServiceDirectory.GetService<ITaskService>())
		{

		}

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public StudySelectionViewModel(IStudyService studyService, ITaskService taskService)
			: base(CoreStrings.Studies)
		{
			if (studyService == null) throw new ArgumentNullException("studyService");
			if (taskService == null) throw new ArgumentNullException("taskService");

			_studyService = studyService;
			_taskService = taskService;

			InitializeCommands();

			RegisterSubscription(new StudiesChangedSubscription(studyService, StudyChanged, false));
			RegisterSubscription(new CurrentStudyChangedSubscription(studyService, CurrentStudyChanged, false));
			RegisterSubscription(new TaskRunningChangedSubscription(_taskService, TaskChanged, false));

			// Study accessor might be null or poorly populated (so invalid) as the object is constructed 
			// inside command handler during create new/restore object. In order to prevent subscription
			// to bogus object we subscribe to value that will never change.
			RegisterSubscription(new AccessorChangedSubscription(StudyAccessor.GetFacadeAccessor(ServiceDirectory.GetService<Model.Infrastructure.Hosting.IDomainObjectHost>()), DomainObjectAccessorChanged, false));
		}

		#endregion

		#region Properties [Override/Public]

		/// <summary>
		/// Determines if the selection can be changed or not
		/// </summary>
		public override bool IsSelectionAllowed
		{
			// Computed on each read; TaskChanged raises the notification that makes bindings query
			// it again.
			get { return !_taskService.HasRunningTasks(); }
		}

		#endregion

		#region Methods [Override/Protected]

		/// <summary>
		/// Refresh the items
		/// </summary>
		protected override ObservableCollection<StudyViewModel> CleanupAndRequeryItemsInternally()
		{
			// With no service, the list is empty.
			if (_studyService == null)
				return new ObservableCollection<StudyViewModel>();
			// OfType drops entries that are not Study, including nulls.
			var studies =
				_studyService.Studies.OfType<Study>().Select(v => RegisterContent(new StudyViewModel(v))).ToList();
			// List.Sort uses StudyViewModel.CompareTo, which orders by study Name, so "Alpha"
			// comes before "Beta".
			studies.Sort();
			return new ObservableCollection<StudyViewModel>(studies);
		}

		/// <summary>
		/// Raise event
		/// </summary>
		/// <param name="newValue">new value of selection</param>
		protected override void OnSelectionChanged(StudyViewModel newValue)
		{
			// A null selection maps to a null study.
			var study = newValue == null ? null : newValue.DataSource;
			// When the selection already matches the current study, nothing is opened and the base
			// selection event is not raised.
			if (_studyService.CurrentStudy != study)
			{
				_studyService.OpenStudy(study);
				base.OnSelectionChanged(newValue);
			}
		}

		#endregion
	
		#region Methods [Private]

		private void InitializeCommands()
		{
			// Resolved once; the three buttons bind to its study commands.
			var pipesimService = ServiceDirectory.GetService<IPipesimCommandsService>();

			// Each tooltip is a format string filled with the lowercased study label; only the New
			// button is given Medium size.
			Commands.Add(RegisterContent(new ButtonDefinition(null,
				pipesimService.EditSelectedStudy,
				null,
				ImageKey.Edit,
				string.Format(CoreStrings.EditSelectedType_Tooltip, CoreStrings.Study.ToLower()))));
			Commands.Add(RegisterContent(new ButtonDefinition(null,
				pipesimService.DeleteSelectedStudy,
				null,
				ImageKey.Delete,
				string.Format(CoreStrings.DeleteSelectedType_Tooltip, CoreStrings.Study.ToLower()))));
			Commands.Add(RegisterContent(new ButtonDefinition(null,
				pipesimService.NewStudy,
				null,
				ImageKey.New,
				string.Format(CoreStrings.NewType_Tooltip, CoreStrings.Study.ToLower()),
				ButtonSize.Medium)));
		}

		#endregion
	
		#region Event Handlers [Private]

		private void CurrentStudyChanged(object sender, EventArgs e)
		{
			if (_studyService.CurrentStudy != null)
			{
				// Skips reselection when the selected item already wraps the current study.
				if (SelectedValue == null || SelectedValue.DataSource != _studyService.CurrentStudy)
				{
					var target = Items.FirstOrDefault(x => x.DataSource == _studyService.CurrentStudy);
					if (target == null)
					{
						// The BeginRefresh/EndRefresh pair forces a requery so a study not yet in
						// Items can be found.
						BeginRefresh();
						EndRefresh();
						// Still null if the refreshed list lacks the study, and that null is
						// passed on as the selection.
						target = Items.FirstOrDefault(x => x.DataSource == _studyService.CurrentStudy);
					}
					SetSelectedValueInternal(target);
				}
			}
			else
			{
				SetSelectedValueInternal(null);
			}
		}

		private void StudyChanged(object sender, EventArgs e)
		{
			BeginRefresh();
		}

		private void DomainObjectAccessorChanged(object sender, DomainObjectChangeEventArgs e)
		{
			// Only Name changes trigger a refresh, since the name drives both the sort order and
			// the displayed text.
			if (e.PropertyNames.Any(x => x == "Name"))
				BeginRefresh();
		}

		private void TaskChanged(object sender, EventArgs e)
		{
			// The string must match the property name exactly, or bound views will not update.
			OnPropertyChanged("IsSelectionAllowed");
		}

		#endregion
	
		#region Fields

		private readonly IStudyService _studyService;
		private readonly ITaskService _taskService;
		#endregion
	}

	#endregion
}
