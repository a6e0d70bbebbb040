namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
	/// <summary>
	/// Implemented by objects that need the completion model assigned before use.
	/// </summary>
	public interface ICompletionModelDependant
	{
		/// <summary>
		/// Gets or sets the completion model.
		/// </summary>
		/// <value>The completion model.</value>
		CompletionModel CompletionModel { get; set; }
	}
}
