/*
 * Describes the settable state of a grid column for a sensitivity variable: the target variable,
 * apply-all options, candidate objects, excluded sensitivities per key, the active object and
 * variable from the model, and a factory that wraps a DoubleValue in a view model.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.UI
{
    public interface ICustomDataGridSensitivityVariableColumn
    {
        SensitivityVariable TargetOperationVariable { get; set; }
        bool ApplyAll { get; set; }
        string Name { get; set; }     
        bool? ApplyAllVisible { get; set; }

        int MinimumRows { get; set; }
        IList<object> Objects { get; set; }
        IDictionary<string, IList<string>> ExcludeSensitivities { get; set; }
        CalcVariableType CalculatedVariableType { get; set; }
        object ActiveObjectFromModel { get; set; }
        string ActiveVariableFromModel { get; set; }
        Func<DoubleValue, DomainObjectPropertyBagViewModel<DoubleValue>> ValueViewModelFactory { get; set; }
    }
}
