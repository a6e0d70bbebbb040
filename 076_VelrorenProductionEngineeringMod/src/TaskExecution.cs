/*
 * Wraps an implementation object as the task-execution domain facade: every stored attribute is
 * read from and written to the implementation reached through me, and each attribute setter calls
 * DataObjectManagement.Util.WriteAccess before assigning. Name-keyed getter and setter delegate
 * tables let attributes be reached by string. Static helpers link a task execution to an Operation
 * through ConfigurationReference, which holds the operation's DurableId as text, and write Status
 * inside a locked transaction. A separate in-memory ConcurrentDictionary collects per-run
 * ResultStatus values; it must be started with ResetResultStatus before AddResultStatus, and its
 * values are folded into one status for the Status attribute.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
[Serializable, Description(@"")]
[ExcludeFromCodeCoverage]
public partial class TaskExecution : OdtDictionaryBase, IDomainObject, Infrastructure.Data.INuIdentifiable, ITaskExecution
{
#pragma warning disable 1591

    // Constructor
    internal TaskExecution(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) {}
    /// <summary>
    /// Supplies an accessor to the base, where the single-argument constructor passes null.
    /// </summary>
    internal TaskExecution(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {}

    // Attributes
    [Description(@"")]
    public string Comments
    {
        get
        {
            return me.Comments;
        }
        set
        {
            // WriteAccess runs before the implementation is changed, the pattern every attribute
            // setter here follows (Tag is the only setter without it); keep this order when adding
            // attributes.
            DataObjectManagement.Util.WriteAccess(this);
            me.Comments = value;
        }
    }
    
    [Description(@"")]
    public string ConfigurationReference
    {
        get
        {
            return me.ConfigurationReference;
        }
        set
        {
            DataObjectManagement.Util.WriteAccess(this);
            // Holds an Operation's DurableId in string form; GetTaskExecutionFromOperation queries
            // on it and GetOperationTypeForResult parses it back into a DurableId.
            me.ConfigurationReference = value;
        }
    }
    
    [Description(@"")]
    public string Description
    {
        get
        {
            return me.Description;
        }
        set
        {
            DataObjectManagement.Util.WriteAccess(this);
            me.Description = value;
        }
    }
    
    [Description(@"Unique identifier for this entity."), UnitMeasurement("No_Unit")]
    public int Id
    {
        get
        {
            return me.Id;
        }
        set
        {
            DataObjectManagement.Util.WriteAccess(this);
            me.Id = value;
        }
    }
    
    /// <summary>
    /// Read-only here, and SetAttributeValue has no entry for it, so it cannot be set by name
    /// either.
    /// </summary>
    [Description(@"")]
    public System.IO.Stream InputData
    {
        get
        {
            return me.InputData;
        }
    }
    
    [Description(@"Date the entity was created in the repository"), UnitMeasurement("NA")]
    public DateTime InsertDate
    {
        get
        {
            return me.InsertDate;
        }
        set
        {
            DataObjectManagement.Util.WriteAccess(this);
            me.InsertDate = value;
        }
    }
    
    [Description(@"The name of the user responsible for the creation of this entity in the repository."), UnitMeasurement("NA")]
    public string InsertUser
    {
        get
        {
            return me.InsertUser;
        }
        set
        {
            DataObjectManagement.Util.WriteAccess(this);
            me.InsertUser = value;
        }
    }
    
    [Description(@"")]
    public bool IsTransient
    {
        get
        {
            return me.IsTransient;
        }
        set
        {
            DataObjectManagement.Util.WriteAccess(this);
            me.IsTransient = value;
        }
    }
    
    public virtual TaskExecution NullObject
    {
        get
        {
            // Obtained by passing null to ToFacade rather than by constructing an instance.
            return FacadeAccessor.Host.Admin.ToFacade<TaskExecution>(null);
        }
    }
    
    [Description(@"")]
    public string Status
    {
        get
        {
            // Holds a ResultStatus member name as text, as written by ChangeTaskExecutionStatus
            // and compared by IsRunning.
            return me.Status;
        }
        set
        {
            DataObjectManagement.Util.WriteAccess(this);
            me.Status = value;
        }
    }
    
    [Description(@"")]
    public Study Study
    {
        get
        {
            // The implementation's study is wrapped into its facade on each read; the setter does
            // the reverse through ToImpl and casts the result to IImplStudy.
            return FacadeAccessor.Host.Admin.ToFacade<Study>(me.Study);
        }
        set
        {
            DataObjectManagement.Util.WriteAccess(this);
            me.Study = (IImplStudy)FacadeAccessor.Host.Admin.ToImpl(value);
        }
    }
    
    [Description(@"")]
    public string TaskName
    {
        get
        {
            return me.TaskName;
        }
        set
        {
            DataObjectManagement.Util.WriteAccess(this);
            me.TaskName = value;
        }
    }
    
    [Description(@"")]
    public string Type
    {
        get
        {
            // GetTaskExecutionFromOperation matches its taskName argument against this attribute,
            // not against TaskName.
            return me.Type;
        }
        set
        {
            DataObjectManagement.Util.WriteAccess(this);
            me.Type = value;
        }
    }
    
    [Description(@"Date of the most-recent modification to the entity."), UnitMeasurement("NA")]
    public DateTime UpdateDate
    {
        get
        {
            return me.UpdateDate;
        }
        set
        {
            DataObjectManagement.Util.WriteAccess(this);
            me.UpdateDate = value;
        }
    }
    
    [Description(@"The name of the user responsible for the last modification to this entity."), UnitMeasurement("NA")]
    public string UpdateUser
    {
        get
        {
            return me.UpdateUser;
        }
        set
        {
            DataObjectManagement.Util.WriteAccess(this);
            me.UpdateUser = value;
        }
    }


    // Methods

    protected override void GetAttributeValue(IDictionary<string, Getter> dict) {

      // Dictionary Add throws on a key already present, so each name may appear once; the
      // delegates read through the public properties, so lookups by name see the same values as
      // direct access.
      dict.Add("Id", delegate(object me) {return ((TaskExecution) me).Id;} );
      dict.Add("InsertUser", delegate(object me) {return ((TaskExecution) me).InsertUser;} );
      dict.Add("InsertDate", delegate(object me) {return ((TaskExecution) me).InsertDate;} );
      dict.Add("UpdateUser", delegate(object me) {return ((TaskExecution) me).UpdateUser;} );
      dict.Add("UpdateDate", delegate(object me) {return ((TaskExecution) me).UpdateDate;} );
      dict.Add("ConfigurationReference", delegate(object me) {return ((TaskExecution) me).ConfigurationReference;} );
      dict.Add("TaskName", delegate(object me) {return ((TaskExecution) me).TaskName;} );
      dict.Add("IsTransient", delegate(object me) {return ((TaskExecution) me).IsTransient;} );
      dict.Add("Status", delegate(object me) {return ((TaskExecution) me).Status;} );
      dict.Add("Description", delegate(object me) {return ((TaskExecution) me).Description;} );
      dict.Add("Comments", delegate(object me) {return ((TaskExecution) me).Comments;} );
      dict.Add("Type", delegate(object me) {return ((TaskExecution) me).Type;} );
      dict.Add("InputData", delegate(object me) {return ((TaskExecution) me).InputData;} );
      dict.Add("Study", delegate(object me) {return ((TaskExecution) me).Study;} );
      dict.Add("InvolvedEntities", delegate(object me) {return ((TaskExecution) me).InvolvedEntities;} );
      dict.Add("Results", delegate(object me) {return ((TaskExecution) me).Results;} );
      // DurableId is added only when absent, so an entry already in the dictionary is kept and Add
      // does not throw.
      if (!dict.ContainsKey("DurableId")) {
        dict.Add("DurableId", delegate(object me) {return ((TaskExecution) me).DurableId;});
      }
    }
    /// <summary>
    /// Runs the base step first, then clears the two collection fields; _results and Tag are left
    /// untouched.
    /// </summary>
    protected override void OnUncache() {
      base.OnUncache();
      m_InvolvedEntities = null;
      m_Results = null;
    }

    protected override void SetAttributeValue(IDictionary<string, Setter> dict) {

      // Indexer assignment overwrites any existing entry instead of throwing. Each cast unboxes or
      // converts the incoming object, so a value of the wrong type throws InvalidCastException,
      // and null for Id, InsertDate, UpdateDate or IsTransient throws NullReferenceException.
      dict["Id"] = delegate(object me, object value) {((TaskExecution) me).Id = (int) value;};
      dict["InsertUser"] = delegate(object me, object value) {((TaskExecution) me).InsertUser = (string) value;};
      dict["InsertDate"] = delegate(object me, object value) {((TaskExecution) me).InsertDate = (DateTime) value;};
      dict["UpdateUser"] = delegate(object me, object value) {((TaskExecution) me).UpdateUser = (string) value;};
      dict["UpdateDate"] = delegate(object me, object value) {((TaskExecution) me).UpdateDate = (DateTime) value;};
      dict["ConfigurationReference"] = delegate(object me, object value) {((TaskExecution) me).ConfigurationReference = (string) value;};
      dict["TaskName"] = delegate(object me, object value) {((TaskExecution) me).TaskName = (string) value;};
      dict["IsTransient"] = delegate(object me, object value) {((TaskExecution) me).IsTransient = (bool) value;};
      dict["Status"] = delegate(object me, object value) {((TaskExecution) me).Status = (string) value;};
      dict["Description"] = delegate(object me, object value) {((TaskExecution) me).Description = (string) value;};
      dict["Comments"] = delegate(object me, object value) {((TaskExecution) me).Comments = (string) value;};
      dict["Type"] = delegate(object me, object value) {((TaskExecution) me).Type = (string) value;};
      // Only settable attributes appear: InputData, InvolvedEntities, Results and DurableId have
      // getters in the other table but no setter here.
      dict["Study"] = delegate(object me, object value) {((TaskExecution) me).Study = (Study) value;};
    }

#pragma warning restore 1591

    #region == and != operators
    public static bool operator ==(TaskExecution taskExecution1, TaskExecution taskExecution2)
    {
        // Equality is delegated to the shared helper, and != is defined as its negation so the two
        // operators always agree.
        return OdtDomainObjectBase.OperatorEqualEqualHelper(taskExecution1, taskExecution2);
    }

    public static bool operator !=(TaskExecution taskExecution1, TaskExecution taskExecution2)
    {
        return !(taskExecution1 == taskExecution2);
    }
    #endregion

    #region Hashcode and Comparison
    public override int GetHashCode()
    {
        // The hash comes only from DurableId, so two facades with equal DurableId hash alike.
        return DurableId.GetHashCode();
    }

    public override bool Equals(object o)
    {
        // A non-null object of another type returns false at once; a null argument falls through
        // and is compared with == as a null TaskExecution.
        TaskExecution temp = o as TaskExecution;
        if (o != null && temp == null)
            return false;

        return this == temp;
    }
    #endregion

    #region variables
    /// <summary>
    /// Per-run statuses keyed by a caller-supplied run key; kept only in memory, absent from both
    /// attribute tables, and null until ResetResultStatus is called.
    /// </summary>
    private ConcurrentDictionary<object, ResultStatus> _results;
    /// <summary>
    /// Tag is stored on this facade only: it bypasses WriteAccess and the implementation and is
    /// absent from the attribute tables.
    /// </summary>
    private object m_tag;
    private IDomainObjectCollection<InvolvedEntity> m_InvolvedEntities;
    private IDomainObjectCollection<Result> m_Results;
    #endregion variables

     /// <summary>
    /// The tag is an utility service used to store serializable metadata within the ODT object.
    /// </summary>
    public object Tag
    {
        get
        {
            return m_tag;
        }
        set
        {
            m_tag = value;
        }
    }

    /// <summary>
    /// Every attribute accessor goes through this cast of Implementation, so an implementation of
    /// another type fails here with InvalidCastException.
    /// </summary>
    private IImplTaskExecution me { get { return (IImplTaskExecution)Implementation; } }

    /// <summary>
    /// Interface Type representing the implementation interface of this class.
    /// </summary>
    public static Type InterfaceType
    {
        get { return typeof(IImplTaskExecution); }
    }

    IFacadeAccessor IDomainObject.FacadeAccessor
    {
        get
        {
            return FacadeAccessor;
        }
    }

    IDomainObjectImpl IDomainObject.Implementation
    {
        get
        {
            return Implementation;
        }
        set
        {
            Implementation = value;
        }
    }

    /// <summary>
    /// Returns the implementation-level collections directly, without wrapping them into facades.
    /// </summary>
    IDomainObjectCollection<IImplInvolvedEntity> InvolvedEntitiesGet()
    {
        return me.InvolvedEntities;
    }

    IDomainObjectCollection<IImplResult> ResultsGet()
    {
        return me.Results;
    }

    #region Query, Create & Create Arguments

    /// <summary>
    /// This class defines the CreateArgs type for the TaskExecution ODT object type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class TaskExecutionCreateArgs : ICreateArgs
    {
		/// <summary>
		/// The create arguments carry only a name.
		/// </summary>
		private string m_Name;
        public string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
    }
    #endregion

    public System.Type GetOperationTypeForResult()
    {
        // Falls back to SingleBranchOperation when ConfigurationReference is null or empty or
        // resolves to no Operation; otherwise the runtime type of the resolved Operation is
        // returned, which may be a subclass. Example: an empty ConfigurationReference gives
        // typeof(SingleBranchOperation) with no lookup.
        Type ret = typeof(SingleBranchOperation);

        if (!string.IsNullOrEmpty(this.ConfigurationReference))
        {
            Operation opConfig = Infrastructure.Toolkit.Common.FacadeAccessor.Resolve<Operation>(new Infrastructure.Data.DurableId(this.ConfigurationReference));

            if (opConfig != null)
            {
                ret = opConfig.GetType();
            }
         }

        return ret;
    }

    public static void ChangeTaskExecutionStatus(TaskExecution taskExecution, ResultStatus status)
    {
        if (taskExecution != null)
        {
            // A null taskExecution is ignored; otherwise Status is assigned after the lock and
            // before Commit, and the transaction is disposed at the end of the using block.
            using (var txn = Infrastructure.Data.NuDataManager.NewTransaction())
            {
                txn.Lock(taskExecution);
                // Stores the enum member name, for example statusConverged becomes the text
                // "statusConverged", which is the form IsRunning compares against.
                taskExecution.Status = status.ToString();
                txn.Commit();
            }
        }
    }

    /// <summary>
    /// Retrieve the TaskExecution linked to the operation via configuration Reference
    /// </summary>
    public static TaskExecution GetTaskExecutionFromOperation(Operation operation, string taskName)
    {
        // An operation without a study is rejected with ArgumentNullException naming Study before
        // any query runs.
        var study = operation.Study;
        if (study == null)
            throw new ArgumentNullException("Study");

        var operationId = operation.DurableId.ToString();
        // Matches on study, on Type equal to taskName and on ConfigurationReference equal to the
        // operation's DurableId text; the first match, or null when none exists, is returned.
        var taskQueryCriteria = new TaskExecutionAccessor.QueryCriteria() { Study = study, Type = taskName, ConfigurationReference = operationId };
        var tasks = Infrastructure.Toolkit.Common.FacadeAccessor.Query<TaskExecution>(operation.DataSource, taskQueryCriteria);
        return tasks.FirstOrDefault();
    }

    /// <summary>
    /// Reset the _results dictionnary
    /// </summary>
    public void ResetResultStatus()
    {
        // Replaces the dictionary rather than clearing it, discarding any statuses added earlier.
        _results = new ConcurrentDictionary<object, ResultStatus>();
    }

    /// <summary>
    ///  Add a result to the result dictionnary
    /// </summary>
    /// <param name="key">result execution key</param>
    /// <param name="status">result status</param>
    public void AddResultStatus(object key, ResultStatus status)
    {
            // TryAdd keeps the first status for a key and silently ignores later ones with the
            // same key; calling this before ResetResultStatus throws because _results is still
            // null.
            _results.TryAdd(key, status);
    }

    /// <summary>
    ///  Determine the mutiple result run status of the TaskExecution
    /// </summary>
    /// <returns>ResultStatus</returns>
    public ResultStatus GetMultipleRunStatus()
    {
        // Null or empty gives statusUndefined, no converged entry gives statusUnconverged, and one
        // converged entry is enough for statusConverged. Example: {a: statusConverged, b:
        // statusUnconverged} yields statusConverged, while {a: statusUnconverged, b:
        // statusRunning} yields statusUnconverged.
        if (_results == null || !_results.Any())
            return ResultStatus.statusUndefined;
        else if (!_results.Any(kvp => kvp.Value == ResultStatus.statusConverged))
            return ResultStatus.statusUnconverged;

        return ResultStatus.statusConverged;
    }

    public static void ChangeTaskExecutionStatusForMultipleRuns(TaskExecution taskExecution)
    {
        // Folds the collected run statuses and persists the outcome through the locked transaction
        // in ChangeTaskExecutionStatus, so ResetResultStatus and AddResultStatus must be called
        // first or the status written is statusUndefined.
        ResultStatus status = taskExecution.GetMultipleRunStatus();

        ChangeTaskExecutionStatus(taskExecution, status); 
    }

    public bool IsRunning
    {
        get
        {
            // Ordinal, case-sensitive comparison with the enum name; a null Status gives false
            // because Equals is called on the enum text.
            return ResultStatus.statusRunning.ToString().Equals(Status);
        }
    }
}
}
