/*
 * Declares how a sensitivity column gets its values filled and how the index at which that column
 * belongs is obtained.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.UI
{
    public interface ISensitivityColumnInitializer
    {
        void InitializeValues(ICustomDataGridSensitivityVariableColumn sensitivityColumn);

        int GetColumnIndex(ICustomDataGridSensitivityVariableColumn sensitivityColumn);
    }    
}
