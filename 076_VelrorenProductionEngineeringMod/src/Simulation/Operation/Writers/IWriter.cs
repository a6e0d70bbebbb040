namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
	using Velroren.Production.Engineering.Model.StandardDomain.Extension;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

	/// <summary>
	/// 	Interface for abstraction of the server input file writing
	/// </summary>
	public interface IWriter
	{
		/// <summary>
		/// Produces every input-file line for the item as a single string.
		/// </summary>
		string GenerateFullInputLines(ModelItem item);

		/// <summary>
		/// Inactive items are not written to the input file.
		/// </summary>
		bool IsActive(NamedItem item);

		/// <summary>
		/// Builds the line that ties an engine UID to the item, so results can be mapped back to
		/// it.
		/// </summary>
		string GetUidLine(int uid, NamedItem item);

		/// <summary>
		/// Generator of the engine UIDs; one instance keeps the UIDs unique within a single file.
		/// </summary>
		EngineUIDGenerator EngineUIDGenerator { get; }
	}
}
