/*
 * Describes an emulsion-capable fluid. It holds emulsion data, a liquid viscosity method, a
 * BraunerUllman switch, a watercut cut-off and the coefficients Richardsonkoiw, Richardsonkwio,
 * VandUserk1 and VandUserk2.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IMFLFluid
	{
		EmulsionCollection EmulsionData
		{
			get;
			set;
		}

		EmulsionViscosityMethod LiquidViscosityCalc
		{
			get;
			set;
		}

		double Richardsonkoiw
		{
			get;
			set;
		}

		double Richardsonkwio
		{
			get;
			set;
		}

		bool UseBraunerUllmanEquation
		{
			get;
			set;
		}

		double UserWatercutCutOff
		{
			get;
			set;
		}

		double VandUserk1
		{
			get;
			set;
		}

		double VandUserk2
		{
			get;
			set;
		}
	}
}
