namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
	/// <summary>
	/// Distributed completion Ratio convertion
	/// </summary>
	public static class DistributedCompletionRatioConverter
	{
		/// <summary>
		/// If the completion RatioType is Absolute, it will return the value, otherwise it will return the value * permeabilityX
		/// </summary>
		/// <param name="compModel">completion model to calculate absolute value</param>
		/// <param name="value">the value to be calculated</param>
		/// <param name="ratio">the ratio to be calculated</param>
		/// <returns>the absolute value of the ratio</returns>
		public static double AbsolutePermValue(this DistributedCompletionModel compModel, double value, double ratio)
		{
			if (compModel.RatioType == CompletionRatioType.Absolute)
			{
				return value;
			}
			
			if (DataHelper.IsNaN(compModel.PermeabilityX))
			{
				return double.NaN;
			}
			
			return ratio * compModel.PermeabilityX;
		}

		/// <summary>
		/// permD = Absolute == RatioType ? DamagedZonePermeability : DamagedZonePermRatio
		/// </summary>
		public static double PermD(this DistributedCompletionModel compModel)
		{
			return compModel.RatioType != CompletionRatioType.Absolute ? compModel.DamagedZonePermRatio : compModel.DamagedZonePermeability;
		}

		/// <summary>
		/// permC = Absolute == RatioType ? CompactedZonePermeability : CompactedZonePermRatio;
		/// </summary>
		public static double PermC(this DistributedCompletionModel compModel)
		{
			return compModel.RatioType != CompletionRatioType.Absolute ? compModel.CompactedZonePermRatio : compModel.CompactedZonePermeability;
		}

		/// <summary>
		/// permV = Absolute == RatioType ? permeabilityZ : CompletionVerticalPermRatio;
		/// </summary>
		public static double PermV(this DistributedCompletionModel compModel)
		{
			return compModel.RatioType != CompletionRatioType.Absolute ? compModel.CompletionVerticalPermRatio : compModel.PermeabilityZ;
		}
	}
}
