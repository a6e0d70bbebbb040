using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System;
using System.IO;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The task execution description.
    /// </summary>
    public interface IImplTaskExecution : IDomainObjectImpl, INuIdentifiable, IEquatable<IImplTaskExecution>
    {
        /// <summary>
        /// Comments for the task execution provided done by the user.
        /// </summary>
        [DefaultValue("")]
        string Comments { get; set; }

        /// <summary>
        /// Exact or abbreviated revision tag from the model configuration repository
        /// containing the input data that was executed to produce the base results of the task execution.
        /// </summary>
        [DefaultValue("")]
        string ConfigurationReference { get; set; }

        /// <summary>
        /// Description of the task execution.
        /// </summary>
        [DefaultValue("")]
        string Description { get; set; }

        /// <summary>
        /// Database generated ID for the task execution.
        /// </summary>
        [UnitMeasurement("No_Unit")]
        [DefaultValue(int.MinValue)]
        int Id { get; set; }

        /// <summary>
        /// Input data used to execute the task. It contains the input XML flows and also the associated options XML.
        /// </summary>
        Stream InputData { get; }

        /// <summary>
        /// Date and time of the creation of the task execution.
        /// </summary>
        [UnitMeasurement("NA")]
        [DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
        System.DateTime InsertDate { get; set; }

        /// <summary>
        /// User who created the task execution.
        /// </summary>
        [UnitMeasurement("NA")]
        [DefaultValue("")]
        string InsertUser { get; set; }

        /// <summary>
        /// Equipments involved in the task execution.
        /// </summary>
        IDomainObjectCollection<IImplInvolvedEntity> InvolvedEntities { get; }

        /// <summary>
        /// Is this task execution transient?
        /// </summary>
        [DefaultValue(false)]
        bool IsTransient { get; set; }

        /// <summary>
        /// Results associated to the task execution.
        /// </summary>
        IDomainObjectCollection<IImplResult> Results { get; }

        /// <summary>
        /// The status of the task execution. This can be <c>Running</c>, <c>Finished</c> or <c>Interrupted</c>.
        /// </summary>
        [DefaultValue("")]
        string Status { get; set; }

        /// <summary>
        /// Study associated to this model managed directly as a parent.
        /// </summary>
        IImplStudy Study { get; set; }

        /// <summary>
        /// Name provided for the task execution. This can be empty.
        /// </summary>
        [DefaultValue("")]
        string TaskName { get; set; }

        /// <summary>
        /// Task execution type.
        /// </summary>
        [DefaultValue("")]
        string Type { get; set; }

        /// <summary>
        /// Date and time of last task execution update.
        /// </summary>
        [UnitMeasurement("NA")]
        [DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
        System.DateTime UpdateDate { get; set; }

        /// <summary>
        /// User that last modified the task execution.
        /// </summary>
        [UnitMeasurement("NA")]
        [DefaultValue("")]
        string UpdateUser { get; set; }
    }

}
