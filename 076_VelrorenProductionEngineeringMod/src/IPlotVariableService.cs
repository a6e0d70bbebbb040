using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Contract for reading the output-variable templates and variables offered for plotting, and
	/// for persisting user-defined templates.
	/// </summary>
	public interface IPlotVariableService
	{
		string CatalogLocation { get; set; }

		/// <summary>
		/// Gets all system output variable templates
		/// </summary>
		/// <returns>the system output variable templates</returns>
		List<OutputVariableTemplate> GetAllSystemOutputVariableTemplates();

		/// <summary>
		/// Gets all custom defined output variable templates
		/// </summary>
		/// <returns>the list of custom output variable templates</returns>
		List<OutputVariableTemplate> GetAllCustomOutputVariableTemplates();

		/// <summary>
		/// Gets all global output variables which are assigned to the different variable templates
		/// </summary>
		/// <returns>a list of all global variable templates created for a software installation</returns>
		List<OutputVariable> GetAllOutputVariables(OutputVariableType variableType);

		/// <summary>
		/// Returns only the variables of the named template that match the given variable type.
		/// </summary>
		List<OutputVariable> GetOutputVariables(String templateName, OutputVariableType variableType);

		/// <summary>
		/// Persists the supplied list as the full set of custom templates.
		/// </summary>
		void SaveCustomTemplates(List<OutputVariableTemplate> customTemplates);
	}
}
