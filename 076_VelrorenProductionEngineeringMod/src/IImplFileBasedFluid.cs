using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System;
using System.ComponentModel;
using System.IO;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Implementation contract for class FileBasedFluid</summary>
	public partial interface IImplFileBasedFluid: IImplFluid, IEquatable<IImplFileBasedFluid>
	{
		/// <summary>Interface implementation for FluidData</summary>
			
		 Stream FluidData
		{
			// Read-only stream; nothing in this contract says who owns or disposes of it.
			get;
		}

		/// <summary>Interface implementation for FluidFileName</summary>
				[DefaultValue("")]
		 string FluidFileName
		{
			// Empty string by default, not null.
			get;
			set;
		}
	} //IImplFileBasedFluid
} //end of root namespace
