using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Implementation contract for class FlowlineGeothermalSurvey</summary>
	public partial interface IImplFlowlineGeothermalSurvey: IImplGeothermalSurvey, IEquatable<IImplFlowlineGeothermalSurvey>
	{
		/// <summary>Interface implementation for Flowline</summary>
			
		 IImplFlowline Flowline
		{
			// Back-reference to the flowline whose GeoSurveys collection holds this survey.
			get;
			set;
		}
	} //IImplFlowlineGeothermalSurvey
} //end of root namespace
