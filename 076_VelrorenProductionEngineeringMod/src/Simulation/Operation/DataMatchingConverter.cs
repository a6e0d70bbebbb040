namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
	using System.Collections.Generic;
	using System.Linq;

	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Basics;
	using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

	/// <summary>
	/// Data matching operation converter.
	/// </summary>
	internal class DataMatchingConverter : CalculationConverter<DataMatchingOperation>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DataMatchingConverter" /> class.
		/// </summary>
		public DataMatchingConverter()
			: this(new DataMatchingValidator(), new DataMatchingKeywordConverter(new IPluginService[] { ServiceDirectory.GetService<BuiltinPluginService>(), ServiceDirectory.GetService<IPluginService>() }))
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataMatchingConverter" /> class using injected Validator and Keyword converter.
		/// </summary>
		/// <param name="validator">operation validator.</param>
		/// <param name="keywordConverter">operation keyword converter.</param>
		public DataMatchingConverter(DataMatchingValidator validator, DataMatchingKeywordConverter keywordConverter)
			: base(validator, keywordConverter)
		{
		}

		/// <summary>
		/// Validate the Model for the operation.
		/// </summary>
		/// <param name="operation">operation to validate.</param>
		/// <param name="sensitivities">list of sensitivities to use.</param>
		/// <returns>operation status.</returns>
		protected override OperationStatus Validate(DataMatchingOperation operation, IEnumerable<ISensitivityVariableExtension> sensitivities)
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
		protected override OperationInput GenerateOperationInput(DataMatchingOperation operation, string currentWorkingDirectory, IEnumerable<ISensitivityVariableExtension> sensitivities,
		                                                         IEnumerable<IBoundaryPairExtension> boundaries)
		{
			// Initialize operation.
			OperationValidator.Initialize(operation);

			var mainCodeWriter = new DataComparisonWriter(operation, this.OutputVariables ?? Enumerable.Empty<IOutputVariable>(), false);
			mainCodeWriter.CurrentWorkingDirectory = currentWorkingDirectory;
			var keywordLines = mainCodeWriter.GenerateSingleBranchInputLines(this.KeywordConverter.ToKeywords(operation), true);
			var operationInput = new OperationInput(mainCodeWriter.KeywordInfoMap, mainCodeWriter.RefrencedFiles, keywordLines);

			return operationInput;
		}
	}
}
