/*
 * Combines the sensitivity variable and base variable contracts and adds a property name
 * correction that takes a WellHead.
 */
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ISensitivityVariableExtension : ISensitivityVariable, IBaseVariable
	{
		string CorrectSensitivityPropertyName(WellHead wellHead);
	}
}
