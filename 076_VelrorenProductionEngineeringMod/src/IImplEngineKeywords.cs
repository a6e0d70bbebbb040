using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Implementation contract for class EngineKeywords</summary>
	public partial interface IImplEngineKeywords: IImplEquipment, IEquatable<IImplEngineKeywords>
	{
		/// <summary>Interface implementation for Keywords</summary>
				[DefaultValue("")]
		 string Keywords
		{
			// A single free-text string, empty by default rather than null.
			get;
			set;
		}
	} //IImplEngineKeywords
} //end of root namespace
