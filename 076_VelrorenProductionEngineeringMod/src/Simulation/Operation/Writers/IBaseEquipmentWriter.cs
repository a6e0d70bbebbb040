namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
	#region using


	#endregion using

	/// <summary>
	/// Interface for the equipment level of the server input file writer
	/// </summary>
	public interface IBaseEquipmentWriter : ISubcodeProvider
	{
		/// <summary>
		/// Builds the keyword and UID line that introduces an item in the engine input file, with
		/// the given label.
		/// </summary>
		string GetKeywordUidLine(NamedItem item, string keyword, string label);

		/// <summary>
		/// Decides whether the item is written; inactive items are left out when IgnoreInactive is
		/// true.
		/// </summary>
		bool IsActive(NamedItem item);

		/// <summary>
		/// When true, inactive items are skipped instead of being written.
		/// </summary>
		bool IgnoreInactive { get; }

		/// <summary>
		/// Adds a sub code and value for an item's line, converting dValue through the measurement
		/// into the engine's unit; unit defaults to empty when the caller gives none.
		/// </summary>
		string AddSubCodeAndValue(
			NamedItem namedItem,
			string line,
			string mainCode,
			string subCode,
			string measurement,
			double dValue, string unit = "");

		#region AddMainCode

		/// <summary>
		/// Adds the main code.
		/// </summary>
		/// <param name="mainCode">The main code.</param>
		string AddMainCode(string mainCode);

		#endregion AddMainCode

		#region AddSubCodeAndValue

		/// <summary>
		/// 	Adds an expected sub code and value combination (generates a warning in case of unexpected sub codes)
		/// </summary>
		/// <param name="line">The line containing the sub code and value token to be added</param>
		/// <param name="subCode">Sub code to be added</param>
		/// <param name="value">Value associated with the sub code token</param>
		/// <returns>Line that contains the added sub code and value code</returns>
		string AddSubCodeAndValue(string line, string subCode, string value);

		#endregion AddSubCodeAndValue

		#region AddSubCodeAndValueIfApplicable

		/// <summary>
		/// 	Adds an expected sub code and value combination (generates a warning in case of unexpected sub codes) if the
		/// 	associated application variable has been set
		/// </summary>
		/// <param name="isApplicable">If false, the sub code and value pair will not be added</param>
		/// <param name="line">The current line in the generated code</param>
		/// <param name="subCode">Sub code to be added</param>
		/// <param name="value">Value associated with the sub code token</param>
		/// <returns>Updated Line</returns>
		string AddSubCodeAndValueIfApplicable(bool isApplicable, string line, string subCode, string value);

		#endregion AddSubCodeAndValueIfApplicable

		#region AddValue

		/// <summary>
		/// 	Adds a value to the line
		/// </summary>
		/// <param name="line">Line to be updated with the new value</param>
		/// <param name="value">Value to be added to the line</param>
		/// <returns>Updated Line</returns>
		string AddValue(string line, string value);

		#endregion AddValue

		#region AddValueIfApplicable

		/// <summary>
		/// 	Adds a value to the line if the associated application variable has been set
		/// </summary>
		/// <param name="isApplicable">If false, value will not be added to the line</param>
		/// <param name="line">Line to be updated with the new value</param>
		/// <param name="value">Value to be added to the line</param>
		/// <returns>Updated Line</returns>
		string AddValueIfApplicable(bool isApplicable, string line, string value);

		#endregion AddValueIfApplicable

		#region AddLabel

		/// <summary>
		/// 	Adds the label of the domain model item to the current generator line
		/// </summary>
		/// <param name="line">Line to be added to</param>
		/// <param name="labelName">Name of the label.</param>
		/// <returns>Line containing the new label token</returns>
		string AddLabel(string line, string labelName);

		#endregion AddLabel

		#region AddUidLine

		/// <summary>
		/// 	Adds the label and UID for the domain model item to the current generator line
		/// </summary>
		/// <param name="line">Line to be updated</param>
		/// <param name="mainCode">Main code (item type) for the uid-line</param>
		/// <param name="durableIdAndName">Domain model item to add to line</param>
		/// <param name="AddBypassLine">Add the TG special token</param>
		/// <returns>Line with added UID and label</returns>
		/// <remarks>checks the active field</remarks>
		string AddUidLine(string line, string mainCode, IDurableIdAndName durableIdAndName, bool AddBypassLine = false);

		#endregion AddUidLine
	}
}
