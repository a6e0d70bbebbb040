/*
 * Exposes three native entry points of fluidman.dll as static methods. A single shared invoker
 * loads the library, and each wrapper fetches its export by name as a typed delegate and calls it.
 */
using PipesimCSLink;

namespace Velroren.Production.Simulation.Components
{
	using System.Runtime.InteropServices;

	internal static class FluidManNativeMethods
	{
		#region methodcache

		static private readonly NativeMethodInvoker _fluidman = new NativeMethodInvoker("fluidman.dll");

		private delegate void _c_fman_stream_flowing([In, Out] fman_stream_type stream, ref int rcode);
		private delegate void _c_fman_stream_st([In, Out] fman_stream_type stream, ref int rcode);
		private delegate void _fman_setup_c(int attribute, int ival);
		#endregion

		public static void fman_setup_c(int attribute, int ival)
		{
			// The export is named fluidman_setup_c, not the wrapper's own name.
			_fluidman.GetMethod<_fman_setup_c>("fluidman_setup_c")(attribute, ival);
		}

		public static void c_fman_stream_st([In, Out] fman_stream_type stream, ref int rcode)
		{
			// The stream is marshalled in and out so native changes come back, and rcode returns
			// the status code.
			_fluidman.GetMethod<_c_fman_stream_st>("c_fman_stream_st")(stream, ref rcode);
		}

		public static void c_fman_stream_flowing([In, Out] fman_stream_type stream, ref int rcode)
		{
			_fluidman.GetMethod<_c_fman_stream_flowing>("c_fman_stream_flowing")(stream, ref rcode);
		}
	}
}
