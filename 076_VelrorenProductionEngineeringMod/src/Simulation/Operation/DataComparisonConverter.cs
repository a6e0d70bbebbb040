namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
	using System.Collections.Generic;
	using System.Linq;

	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Basics;
	using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

	/// <summary>
	/// Data comparison operation converter.
	/// </summary>
	internal class DataComparisonConverter : CalculationConverter<DataComparisonOperation>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DataComparisonConverter" /> class.
		/// </summary>
		public DataComparisonConverter()
			: this(new DataComparisonValidator(), new DataComparisonKeywordConverter(new IPluginService[] { ServiceDirectory.GetService<BuiltinPluginService>(), ServiceDirectory.GetService<IPluginService>() }))
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataComparisonConverter" /> class using injected Validator and Keyword converter.
		/// </summary>
		/// <param name="validator">operation validator.</param>
		/// <param name="keywordConverter">operation keyword converter.</param>
		public DataComparisonConverter(DataComparisonValidator validator, DataComparisonKeywordConverter keywordConverter)
			: base(validator, keywordConverter)
		{
		}

		/// <summary>
		/// Validate the Model for the operation.
		/// </summary>
		/// <param name="operation">operation to validate.</param>
		/// <param name="sensitivities">list of sensitivities to use.</param>
		/// <returns>operation status.</returns>
		protected override OperationStatus Validate(DataComparisonOperation operation, IEnumerable<ISensitivityVariableExtension> sensitivities)
		{
			return this.Validator.GetOperationStatus(operation);
		}

		/// <summary>
		/// Creates an OperationInput from the given arguments.
		/// </summary>
		/// <param name="operation">operation to generate operation input.</param>
		/// <param name="currentWorkingDirectory">path to the current working directory.</param>
		/// <param name="sensitivities">list of sensitivities to use.</param>
		/// <param name="boundaries">list of boundary pair.</param>
		/// <returns>operation input.</returns>
		protected override OperationInput GenerateOperationInput(DataComparisonOperation operation, string currentWorkingDirectory, IEnumerable<ISensitivityVariableExtension> sensitivities, IEnumerable<IBoundaryPairExtension> boundaries)
		{
			// Initialize operation.
			OperationValidator.Initialize(operation);

			var mainCodeWriter = new DataComparisonWriter(operation, this.OutputVariables ?? new IOutputVariable[0], false)
			{
				NumCases = operation.GetNumCases(sensitivities),
				CurrentWorkingDirectory = currentWorkingDirectory
			};
			var keywordLines = mainCodeWriter.GenerateSingleBranchInputLines(this.KeywordConverter.ToKeywords(operation), true);
			var operationInput = new OperationInput(mainCodeWriter.KeywordInfoMap, mainCodeWriter.RefrencedFiles, keywordLines);

			return operationInput;
		}
	}
}
