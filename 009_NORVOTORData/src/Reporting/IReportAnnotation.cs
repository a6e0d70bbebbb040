using Display = NORVOTOR.Data.Display;

namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Provides an abstract representation of annotations defined inside a <c>PetroSIM_ModelData.Annotations</c>
	/// attribute storage inside the UnitInfo XML document.
	/// </summary>
	public interface IReportAnnotation : IAnnotation
	{
		/// <summary>
		/// X value expected to be in SI units that this annotation exists at, where null implies the end.
		/// </summary>
		object XValue { get; }

		/// <summary>
		/// Y value expected to be in SI units that this annotation exists at.
		/// </summary>
		object YValue { get; }
	}
}
