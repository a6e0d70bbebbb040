/*
 * Gives the measured-depth span, starting at the short tubing's depth, where the long tubing is
 * drawn bent. The span is 5% of the casing length, or 150 when that length is about zero. It
 * exists only while the long tubing goes deeper than the short one by more than the span.
 * Otherwise the depths are NaN and Range is null.
 */
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
	public class LongTubingBendedSection
	{
		private const double BendedFactor = 0.05;
		private const double DefaultBendedLength = 150.0;

		public LongTubingBendedSection(double longTubingMd, double shortTubingMd, double casingLength)
		{
			LongTubingMd = longTubingMd;
			ShortTubingMd = shortTubingMd;
			CasingLength = casingLength;
		}

		private double LongTubingMd { get; }
		private double ShortTubingMd { get; }
		private double CasingLength { get; }

		private double BendedSectionLength
		{
			get
			{
				if (DataHelper.AlmostEqual(CasingLength, 0))
					return DefaultBendedLength;

				return CasingLength * BendedFactor;
			}
		}

		/// <summary>
		/// For example, a casing length of 2000 gives a span of 100. Long 1500 and short 1300
		/// differ by 200, so the section is valid from 1300 to 1400.
		/// </summary>
		public bool IsValid => LongTubingMd - ShortTubingMd > BendedSectionLength;

		public double TopMd => IsValid ? ShortTubingMd : double.NaN;
		public double BottomMd => IsValid ? ShortTubingMd + BendedSectionLength : double.NaN;
		public DoubleRange Range => IsValid ? new DoubleRange(TopMd, BottomMd) : null;

		public bool IsWithin(double md, bool excludeStartEnd = true)
		{
			if (!IsValid)
				return false;

			return excludeStartEnd ? Range.IsWithinExcludingStartEnd(md) : Range.IsWithin(md);
		}
	}
}
