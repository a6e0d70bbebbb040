using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// A grouping of Task Executions.
    /// </summary>
    public interface IImplStudy : IDomainObjectImpl, INuIdentifiable
    {
        /// <summary>
        /// Study description provided by the user.
        /// </summary>
        [DefaultValue("")]
        string Description { get; set; }

        /// <summary>
        /// Database generated ID for the study.
        /// </summary>
        [UnitMeasurement("No_Unit")]
        [DefaultValue(int.MinValue)]
        int Id { get; set; }

        /// <summary>
        /// Date and time of the creation of the study.
        /// </summary>
        [UnitMeasurement("NA")]
        [DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
        System.DateTime InsertDate { get; set; }

        /// <summary>
        /// User who created the study.
        /// </summary>
        [UnitMeasurement("NA")]
        [DefaultValue("")]
        string InsertUser { get; set; }

        /// <summary>
        /// User provided study name.
        /// </summary>
        [DefaultValue("")]
        string Name { get; set; }

        /// <summary>
        /// Task executions in the study.
        /// </summary>
        IDomainObjectCollection<IImplTaskExecution> TaskExecutions { get; }

        /// <summary>
        /// Date and time of last study update.
        /// </summary>
        [UnitMeasurement("NA")]
        [DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
        System.DateTime UpdateDate { get; set; }

        /// <summary>
        /// User that last modied the study.
        /// </summary>
        [UnitMeasurement("NA")]
        [DefaultValue("")]
        string UpdateUser { get; set; }

        /// <summary>
        /// Workspace that holds the study.
        /// </summary>
        IImplWorkspaceDataRoot Workspace { get; set; }
    }

}
