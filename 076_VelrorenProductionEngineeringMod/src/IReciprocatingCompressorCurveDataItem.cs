using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// One point on a compressor performance curve. Flowrate is in m3 at standard conditions and
	/// Power is independent of the compression ratio.
	/// </summary>
	public interface IReciprocatingCompressorCurveDataItem
	{
		/// <summary>
		/// The efficiency at the operating point
		/// </summary>
		double Efficiency { get; set; }

		/// <summary>
		/// The inlet flowrate of gas 
		/// The m3 is at the standard condition
		/// </summary>
		double Flowrate { get; set; }

		/// <summary>
		/// The power consumed from this point. 
		/// This does not deviate depending on the ratio of compression.
		/// </summary>
		double Power { get; set; }

		/// <summary>
		/// The parent set of curves
		/// </summary>
		ReciprocatingCompressorCurveData ReciprocatingCompressorCurveData { get; set; }

		/// <summary>
		/// The suction pressure which is used.
		/// The rated power of the machine is at this pressure.
		/// </summary>
		double SuctionPressure { get; set; }
	}
}
