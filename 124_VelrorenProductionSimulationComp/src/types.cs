using System;
using System.Runtime.InteropServices;

namespace Velroren.Production.Simulation.Components
{
	internal enum DebugFlags
	{
		None = 0,
		/// <summary>
		/// Combined mask of bits 2, 3, 8 and 9, value 780.
		/// </summary>
		JouleThompson = 1 << 2 | 1 << 3 | 1 << 8 | 1 << 9
	}

	/// <summary>
	/// Completion Type.  Oil based or non oil based
	/// </summary>
	internal enum CompletionType
	{
		/// <summary>
		/// Completion consisting of an oil based fluid. e.g Reservoir
		/// </summary>
		Oil = 0,
		Liquid = Oil,
		/// <summary>
		/// Completion consisting of a non oil based fluid. e.g PVT
		/// </summary>
		Gas = 1
	}
	/// <summary>
	/// Signals an interface in Fortran libraries that check data types used
	/// </summary>
	interface IFortranTypes
	{
		/// <summary>
		/// Check our assumptions about dimension sizes at runtime
		/// </summary>
		void Check();
	}

	/// <summary>
	/// Implements Fortran array dimension descriptors
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
	internal struct DimensionDescriptor
	{

		public uint no_of_elements;
		public uint element_stride;
		public uint lower_bound;

	}
}
