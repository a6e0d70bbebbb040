using System;
using System.Collections.Generic;
using System.Text;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;

// ReSharper disable LocalizableElement
namespace Velroren.Production.Engineering.Results.ResultsViewer
{
    /// <summary>
    /// View Model for <see cref="Velroren.Production.Engineering.Model.StandardDomain.TaskExecution"/>
    /// </summary>
    public class TaskExecutionViewModel : DomainObjectPropertyBagViewModel<TaskExecution>
    {
        #region Fields
        /// <summary>
        /// Durable Id list with all involved entities.
        /// </summary>
        private readonly List<DurableId> _involvedInputs;
        #endregion

        #region Constructors

        /// <summary>
        /// Wraps one finished task execution for the results list, exposing its type, status and
        /// involved inputs as strings and answering text-filter and input-membership queries.
        /// </summary>
        public TaskExecutionViewModel(TaskExecution taskExecution)
            : base(taskExecution)
        {
            // Created before the null check so the list is never null, even though construction
            // then throws.
            _involvedInputs = new List<DurableId>();
            if (taskExecution == null)
            {
                throw new ArgumentNullException(nameof(taskExecution));
            }

            // Must run after the list is created, since it fills _involvedInputs as a side effect;
            // it is computed once here and not refreshed on change.
            InvolvedInputsString = CalculateInvolvedEntitiesString();
            ResultType = TaskExecutionHelper.GetTaskExecutionType(DataSource);

            // Any change to the task execution raises a change for every property, so bindings
            // re-read ResultStatus and the other values.
            RegisterSubscription(new DomainObjectChangedSubscription(taskExecution, TaskExecution_Changed, false));
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the Name of the TaskType in the View.
        /// </summary>
        /// <value>
        /// The type of the task.
        /// </value>
        public string ResultType { get; private set; }

        /// <summary>
        /// Gets the involved inputs string.
        /// </summary>
        /// <value>
        /// The name of the involved inputs string.
        /// </value>
        public string InvolvedInputsString { get; private set; }

        /// <summary>
        /// Gets the result status.
        /// </summary>
        /// <value>
        /// The name of the result status.
        /// </value>
        public string ResultStatus
        {
            get
            {
                // Status is stored as text; any value that is not a ResultStatus name, including
                // null, falls through to the undefined label.
                if (Enum.TryParse(DataSource.Status, out Velroren.Production.Engineering.Model.StandardDomain.ResultStatus status))
                {
                    switch (status)
                    {
                        case Velroren.Production.Engineering.Model.StandardDomain.ResultStatus.Converged:
                            return CoreStrings.ResultsStatus_statusConverged;
                        case Velroren.Production.Engineering.Model.StandardDomain.ResultStatus.Unconverged:
                            return CoreStrings.ResultsStatus_statusUnconverged;
                        case Velroren.Production.Engineering.Model.StandardDomain.ResultStatus.Running:
                            return CoreStrings.ResultsStatus_statusRunning;
                        default:
                            return CoreStrings.ResultsStatus_statusUndefined;
                    }
                }

                return CoreStrings.ResultsStatus_statusUndefined;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Determines whether the specified Durable Id is involved in this results.
        /// </summary>
        /// <param name="input">The Durable Id of the input to check.</param>
        /// <returns>
        /// <c>true</c> if the specified input  input is involved input; otherwise, <c>false</c>.
        /// </returns>
        public bool IsInvolvedInput(DurableId input)
        {
            // An empty list means no inputs were recorded, and then every input counts as
            // involved, so a task with no entities is never filtered out by input.
            return _involvedInputs == null || _involvedInputs.Count <= 0 || _involvedInputs.Contains(input);
        }

        /// <summary>
        /// Determines whether task execution contains specified text.
        /// </summary>
        /// <param name="filterText">The filter text.</param>
        /// <returns>
        /// <c>true</c> if task execution contains the specified text; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(string filterText)
        {
            // Null, empty or whitespace-only filter text matches everything.
            if (string.IsNullOrWhiteSpace(filterText))
            {
                return true;
            }

            if (DataSource != null)
            {
                // Matching is ordinal and case-sensitive; Study is dereferenced without a null
                // check, so a task execution without a study throws here.
                if (DataSource.Study.Name != null && DataSource.Study.Name.Contains(filterText))
                {
                    return true;
                }

                if (ResultType != null && ResultType.Contains(filterText))
                {
                    return true;
                }

                if (InvolvedInputsString != null && InvolvedInputsString.Contains(filterText))
                {
                    return true;
                }

                // The date is compared in the current culture's short date and time form, so the
                // same filter text can match on one machine and not on another.
                if (DataSource.InsertDate.ToString("g").Contains(filterText))
                {
                    return true;
                }

                if (DataSource.TaskName != null && DataSource.TaskName.Contains(filterText))
                {
                    return true;
                }

                if (DataSource.Comments != null && DataSource.Comments.Contains(filterText))
                {
                    return true;
                }

                if (DataSource.Status != null && DataSource.Status.Contains(filterText))
                {
                    return true;
                }
            }

            // Also reached when DataSource is null and the filter text is not blank.
            return false;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Calculates the involved entities string.
        /// </summary>
        /// <returns>a string representing the list of involved entities</returns>
        private string CalculateInvolvedEntitiesString()
        {
            // Cleared first so a repeated call does not add the same ids twice.
            _involvedInputs.Clear();
            StringBuilder builder = new StringBuilder();
            if (DataSource != null && DataSource.InvolvedEntities != null && DataSource.InvolvedEntities.Count > 0)
            {
                foreach (InvolvedEntity entity in DataSource.InvolvedEntities)
                {
                    try
                    {
                        // Entries whose id is empty or the literal "empty" are skipped and are
                        // neither named nor added to the involved list.
                        if (!string.IsNullOrEmpty(entity.EntityId) && entity.EntityId != "empty")
                        {
                            // The id keeps the source of the stored durable id but takes the
                            // entity id from EntityId.
                            DurableId durableId = new DurableId(entity.DurableId.Source, entity.EntityId);
                            if (DataSource.DataSource.CanResolve(durableId))
                            {
                                string name = (DataSource.DataSource.Resolve(durableId) as IDictionaryObjectEx)?.GetString("Name");
                                if (!string.IsNullOrWhiteSpace(name))
                                {
                                    // Each name is followed by a space, so the result ends with a
                                    // trailing space, for example "Well-1 Well-2 ".
                                    builder.Append(name).Append(" ");
                                }
                            }

                            // Added even when the id cannot be resolved or has no name, so
                            // membership checks still see entities that are not displayed.
                            _involvedInputs.Add(durableId);
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure on one entity is logged and skipped; the remaining entities
                        // are still processed.
                        NuLogger.Debug("TaskExecutionViewModel: " + e.Message);
                    }
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Occurs when [task execution changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DomainObjectChangeEventArgs"/> instance containing the event data.</param>
        private void TaskExecution_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            OnPropertyChanged(null);
        }
        #endregion
    }
}
