namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
	using System;

	/// <summary>
	/// Interface for a file -based result Managers.
	/// </summary>
	public interface IFileResultSource
	{
		#region Public

		/// <summary>
		/// Gets the stream.
		/// </summary>
		IDisposable GetStream(out OperationResultStream resultStream);

		#endregion
	}
}
