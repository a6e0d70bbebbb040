/*
 * Study is a dictionary-backed facade over an IImplStudy object: its audit, name, description and
 * workspace values are forwarded to the implementation, and each write is preceded by
 * DataObjectManagement.Util.WriteAccess. The CreateTaskExecution overloads funnel into one
 * four-argument method. When no name is given, that method picks a name unique across the tasks of
 * every study in the workspace, then creates the task and its InvolvedEntity records inside one
 * transaction. GetAttributeValue and SetAttributeValue publish getter and setter delegates keyed
 * by nameof names, and OnUncache drops the lazily built TaskExecutions collection. Equality is
 * delegated to OdtDomainObjectBase.OperatorEqualEqualHelper and hashing to DurableId.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.ComponentModel;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System.Diagnostics.CodeAnalysis;
using System;
using System.Linq;
using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    [SerializableAttribute]
    [Description("")]
	[ExcludeFromCodeCoverage]
	public partial class Study : OdtDictionaryBase, IValidation, IDomainObject, INuIdentifiable, IStudy
	{
		/// <summary>
		/// Create a new TaskExecution, using a generated task-name and no involved-entities.
		/// </summary>
		/// <param name="taskType">Type of the task being created</param>
		public TaskExecution CreateTaskExecution(string taskType)
		{
			// Passes a null name, so the full overload generates one, and null entities, so no
			// InvolvedEntity records are made.
			return CreateTaskExecution(null, taskType, null);
		}
		/// <summary>
		/// Create a new TaskExecution, using a generated task-name.
		/// </summary>
		/// <param name="taskType">Type of the task being created</param>
		/// <param name="involvedEntities">Entities involved in the task being created</param>
		public TaskExecution CreateTaskExecution(string taskType, IEnumerable<INuIdentifiable> involvedEntities)
		{
			return CreateTaskExecution(null, taskType, involvedEntities);
		}

		/// <summary>
        /// Create a new TaskExecution with an empty description and an explicit list of entities involved in the taskExecution.
		/// </summary>
		/// <param name="taskName">Name of the task being created</param>
		/// <param name="taskType">Type of the task being created</param>
		/// <param name="involvedEntities">Entities involved in the task being created</param>
		public TaskExecution CreateTaskExecution(string taskName, string taskType, IEnumerable<INuIdentifiable> involvedEntities)
		{
			// Fills the description with string.Empty rather than null before reaching the
			// overload that does the work.
			return CreateTaskExecution(taskName, taskType, string.Empty, involvedEntities);
		}

		/// <summary>
		/// Create a new TaskExecution with an explicit list of entities involved in the taskExecution.
		/// </summary>
		/// <param name="taskName">Name of the task being created</param>
		/// <param name="taskType">Type of the task being created</param>
		/// <param name="description">Description of the task being created</param>
		/// <param name="involvedEntities">Entities involved in the task being created</param>
		public TaskExecution CreateTaskExecution(string taskName, string taskType, string description, IEnumerable<INuIdentifiable> involvedEntities)
		{
	    	// Null, empty and whitespace-only names all trigger generation, and the search for
	    	// existing names runs before the transaction opens.
	    	if (string.IsNullOrWhiteSpace(taskName))
		    {
		        var studies = Workspace.Studies;
	    	    // With no studies in the workspace no name is generated, so a whitespace name such
	    	    // as "  " goes on to be trimmed to an empty string, and a null name leaves
	    	    // TaskName unset.
	    	    if (studies.Count > 0)
				{
                    var qc = new TaskExecutionAccessor.QueryCriteria
                    {
                        Study = new QueryConstraint<Study>(studies),
                    };
                    // Collects the names of tasks belonging to any study of the workspace, not
                    // only this one, so the generated name is checked workspace-wide; the HashSet
                    // drops duplicates.
                    HashSet<string> allNames = new HashSet<string>(DataSource.Query<TaskExecution>(qc).Select(x => x.TaskName));
					// The result of GenerateUniqueName, built from the Simulation_Task resource
					// text and the taken names, becomes taskName.
					taskName = DataHelper.GenerateUniqueName(CoreResourceStrings.Simulation_Task, allNames);
				}
            }
            // Creating the task and its involved entities shares one transaction; if anything
            // throws before Commit, the using block disposes it uncommitted.
            using (var trans = NuDataManager.NewTransaction())
            {
            	var task = DataSource.Create<TaskExecution>();
                task.Study = this;
                if (taskName != null)
                {
                    // Only a non-null name is trimmed, so " Run 1 " is stored as "Run 1".
                    task.TaskName = taskName.Trim();
                }
                task.Description = description;
                task.Type = taskType;

                if (involvedEntities != null)
				{
					foreach (var entity in involvedEntities)
					{
					    var involved = DataSource.Create<InvolvedEntity>();
						// Each involved entity is stored by the Instance part of its DurableId and
						// the full name of its runtime type, then linked back to the new task.
						involved.EntityId = entity.DurableId.Instance;
                		involved.EntityType = entity.GetType().FullName;
						involved.TaskExecution = task;
					}
				}
				// Commit happens before the return, so callers receive a task whose creation is
				// already committed.
				trans.Commit();
				return task;
			}
		}
        [ExcludeFromCodeCoverage]
        public class StudyCreateArgs : ICreateArgs
		{ 
			/// <summary>
			/// Holds the single name value carried by these creation arguments.
			/// </summary>
			private string m_Name;
			public string name
			{
				get
				{
					return m_Name;
				}
				
				set
				{
					m_Name = value;
				}
			}
		}

        [UsedImplicitly]
        public bool IsValidationContextItem()
        {
            // Every study counts as a validation context item, with no state check.
            return true;
        }

        internal string GetValidationMessage()
        {
            // For Name "Alpha" the message is Validation_Study, then Validation_Colon, then
            // "Alpha"; a null or empty Name gives Validation_Study alone.
            return CoreResourceStrings.Validation_Study
                + (string.IsNullOrEmpty(this.Name) ? string.Empty : CoreResourceStrings.Validation_Colon + this.Name);
        }

        // The study validator's path of a study's name issues: the study's validation message.
        internal string GetNameValidators()
        {
            // Returns exactly the study's validation message, so name issues are reported under
            // the same text.
            return GetValidationMessage();
        }


        internal Study(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
        {
        }

        internal Study(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Hides the base Impl with an IImplStudy view; the cast throws on access when the
        /// implementation object is of another type.
        /// </summary>
        private new IImplStudy Impl { get { return (IImplStudy)base.Implementation; } }

		
        /// <summary>
        /// The explicit interface members forward to the inherited FacadeAccessor and
        /// Implementation, so callers using IDomainObject see the same objects.
        /// </summary>
        IFacadeAccessor IDomainObject.FacadeAccessor { get { return FacadeAccessor; } }

		IDomainObjectImpl IDomainObject.Implementation { get { return Implementation; } set { Implementation = value; } }
        public static Type InterfaceType
        {
            get { return typeof(IImplStudy); }
        }
        
        [Description("")]
        public string Description
		{
			get
			{
                return Impl.Description;
			}
            set
			{
				DataObjectManagement.Util.WriteAccess(this);
                Impl.Description = value;
			}
		}
        
        [Description("Unique identifier for this entity.")]
        [UnitMeasurement("No_Unit")]
        public int Id
		{
			get
			{
                return Impl.Id;
			}
            set
			{
				DataObjectManagement.Util.WriteAccess(this);
                Impl.Id = value;
			}
		}
        
        [Description("Date the entity was created in the repository")]
        [UnitMeasurement("NA")]
        public DateTime InsertDate
		{
			get
			{
                return Impl.InsertDate;
			}
            set
			{
				DataObjectManagement.Util.WriteAccess(this);
                Impl.InsertDate = value;
			}
		}
        
        [Description("The name of the user responsible for the creation of this entity in the repository.")]
        [UnitMeasurement("NA")]
        public string InsertUser
		{
			get
			{
                return Impl.InsertUser;
			}
            set
			{
				DataObjectManagement.Util.WriteAccess(this);
                Impl.InsertUser = value;
			}
		}
        
        [Description("Name")]
        public string Name
		{
			get
			{
                return Impl.Name;
			}
            set
			{
				DataObjectManagement.Util.WriteAccess(this);
                Impl.Name = value;
			}
		}
        /// <summary>
        /// This service is used to return a reference to an object that is considered the representation of null.  
        /// </summary>
        public virtual Study NullObject { get { return FacadeAccessor.Host.Admin.ToFacade<Study>(null); } }
        
        [Description("Date of the most-recent modification to the entity.")]
        [UnitMeasurement("NA")]
        public DateTime UpdateDate
		{
			get
			{
                return Impl.UpdateDate;
			}
            set
			{
				DataObjectManagement.Util.WriteAccess(this);
                Impl.UpdateDate = value;
			}
		}
        
        [Description("The name of the user responsible for the last modification to this entity.")]
        [UnitMeasurement("NA")]
        public string UpdateUser
		{
			get
			{
                return Impl.UpdateUser;
			}
            set
			{
				DataObjectManagement.Util.WriteAccess(this);
                Impl.UpdateUser = value;
			}
		}
        
        [Description("")]
        public WorkspaceDataRoot Workspace
		{
			get
			{
                // The raw workspace implementation is wrapped into its facade on every read.
                return FacadeAccessor.Host.Admin.ToFacade<WorkspaceDataRoot>(Impl.Workspace);
			}
            set
			{
				DataObjectManagement.Util.WriteAccess(this);
                // The facade is unwrapped to its implementation, and the cast throws
                // InvalidCastException if ToImpl returns something that is not an
                // IImplWorkspaceDataRoot.
                Impl.Workspace = (IImplWorkspaceDataRoot)(FacadeAccessor.Host.Admin.ToImpl(value));
			}
		}
        
		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			dict.Add(Keys.Properties.Id, (me) => (me as Study).Id);
			dict.Add(Keys.Properties.InsertUser, (me) => (me as Study).InsertUser);
			dict.Add(Keys.Properties.InsertDate, (me) => (me as Study).InsertDate);
			dict.Add(Keys.Properties.UpdateUser, (me) => (me as Study).UpdateUser);
			dict.Add(Keys.Properties.UpdateDate, (me) => (me as Study).UpdateDate);
			dict.Add(Keys.Properties.Name, (me) => (me as Study).Name);
			dict.Add(Keys.Properties.Description, (me) => (me as Study).Description);
			dict.Add(Keys.Properties.Workspace, (me) => (me as Study).Workspace);
			// TaskExecutions gets only a getter entry here; SetAttributeValue registers no setter
			// for it, which matches the property having no set accessor.
			dict.Add(Keys.CompositeProperties.TaskExecutions, (me) => (me as Study).TaskExecutions);
			// Add throws on a duplicate key in a standard Dictionary, so the DurableId getter is
			// added only when CacheKey has no entry yet.
			if (!dict.ContainsKey(Keys.CacheKey))
			{
				dict.Add(Keys.CacheKey, (me) => (me as Study).DurableId);
			}
		}
		
		/// <summary>
		/// Filled lazily by TaskExecutions and reset to null by OnUncache.
		/// </summary>
		private IDomainObjectCollection<TaskExecution> m_TaskExecutions;
		
		protected override void OnUncache()
		{
			base.OnUncache();
			// Clearing the cached wrapper makes the next TaskExecutions read build a fresh
			// FacadeCollection over the current Impl.TaskExecutions.
			m_TaskExecutions = null;
		}
		
		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			// Value-type setters unbox to the exact property type, so a boxed long for Id or a
			// string for InsertDate throws InvalidCastException. Indexer assignment replaces
			// existing entries instead of throwing.
			dict[Keys.Properties.Id] = (me, value) => {(me as Study).Id = (int)value; return;};
			dict[Keys.Properties.InsertUser] = (me, value) => {(me as Study).InsertUser = (string)value; return;};
			dict[Keys.Properties.InsertDate] = (me, value) => {(me as Study).InsertDate = (DateTime)value; return;};
			dict[Keys.Properties.UpdateUser] = (me, value) => {(me as Study).UpdateUser = (string)value; return;};
			dict[Keys.Properties.UpdateDate] = (me, value) => {(me as Study).UpdateDate = (DateTime)value; return;};
			dict[Keys.Properties.Name] = (me, value) => {(me as Study).Name = (string)value; return;};
			dict[Keys.Properties.Description] = (me, value) => {(me as Study).Description = (string)value; return;};
			dict[Keys.Properties.Workspace] = (me, value) => {(me as Study).Workspace = (WorkspaceDataRoot)value; return;};
		}
		
		/// <summary>
		/// This method will override the default object Equals method
		/// </summary>
		public override bool Equals(object o)
		{
			var study = o as Study;
			// An object of another type is unequal, while a null argument goes on to this == null,
			// which the helper decides.
			if (o != null && study == null)
			{
				return false;
			}
			return this == study;
		}

		/// <summary>
		/// This method will override the default object GetHashCode method
		/// </summary>
		public override int GetHashCode()
		{
			return DurableId.GetHashCode();
		}

		/// <summary>
		/// This method will override the default object != operator
		/// </summary>
		public static bool operator !=(Study study1, Study study2)
		{
			return ! (study1 == study2);
		}

		/// <summary>
		/// This method will override the default object == operator
		/// </summary>
		public static bool operator ==(Study study1, Study study2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper<Study>(study1, study2);
		}
		
		public IDomainObjectCollection<TaskExecution> TaskExecutions
		{
			get
			{
                // The wrapper is built on first read and reused until OnUncache clears it.
                return m_TaskExecutions ?? (m_TaskExecutions = new FacadeCollection<TaskExecution>(FacadeAccessor.Host, Impl.TaskExecutions));
			}
		}

		/// <summary>The names under which the facade's dictionary holds its values.</summary>
		private new static class Keys
		{
			internal static class Properties
			{
				/// <summary>
				/// nameof ties each key to its property name, so a rename carries the key along.
				/// </summary>
				internal const string Id = nameof(Study.Id);
				internal const string InsertUser = nameof(Study.InsertUser);
				internal const string InsertDate = nameof(Study.InsertDate);
				internal const string UpdateUser = nameof(Study.UpdateUser);
				internal const string UpdateDate = nameof(Study.UpdateDate);
				internal const string Name = nameof(Study.Name);
				internal const string Description = nameof(Study.Description);
				internal const string Workspace = nameof(Study.Workspace);
			}

			internal static class CompositeProperties
			{
				internal const string TaskExecutions = nameof(Study.TaskExecutions);
			}

			internal const string CacheKey = nameof(DurableId);
		}
	}
}
#pragma warning restore 1591
