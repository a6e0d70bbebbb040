using Velroren.Production.Engineering.Model.Infrastructure;
using System.ComponentModel.DataAnnotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ITpaCorrosionModel
	{
		/// <summary>
		/// Assessment year
		/// </summary>
		int CorrosionAssessmentYear { get; set; }

		/// <summary>
		/// Oxygen / Bacteria
		/// </summary>
		bool OxygenOrBacteria { get; set; }

		/// <summary>
		/// Pipe deployment year
		/// </summary>
		int PipeDeploymentYear { get; set; }

		/// <summary>
		/// Powder debris / no powder debris
		/// </summary>
		bool PowderOrDebris { get; set; }

		/// <summary>
		/// Pre-existing damage / no pre-existing damage
		/// </summary>
		bool PreExistingDamage { get; set; }
	}

	/// <summary>
	/// Allows a corrosion model to override the well's default model.
	/// </summary>
	public interface ITpaCorrosionModelOverridable
	{
		/// <summary>
		/// When set, this model is used in place of the default.
		/// </summary>
		TpaCorrosionModel OverrideTpaCorrosionModel { get; set; }

		/// <summary>
		/// returns the default TpaCorrosionModel from the well related to the activeModel
		/// </summary>
		TpaCorrosionModel DefaultTpaCorrosionModel { get; }

		/// <summary>
		/// Returns the active TpaCorrosionModel. This will return the overridden model if one is being used, or the default one otherwise.
		/// </summary>
		TpaCorrosionModel ActiveTpaCorrosionModel { get; }
	}
}
