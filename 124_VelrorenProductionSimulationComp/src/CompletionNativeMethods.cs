/*
 * Exposes managed wrappers over entry points of the native completion library for IPR curves, skin
 * values and fluid streams. Each of these can be built from a fluid blob or from a GFA string with
 * characterisation control. Every wrapper asks one shared invoker for the named export as a
 * delegate of a private type and calls it at once. Results come back through the passed objects
 * and the ref rcode, which callers must inspect after each call.
 */
using PipesimCSLink;
using System;
using System.Runtime.InteropServices;
namespace Velroren.Production.Simulation.Components
{
	internal static class CompletionNativeMethods
	{
		/// <summary>
		/// Created once with the class and shared by every wrapper below, so all lookups go through
		/// this one invoker.
		/// </summary>
		private static readonly NativeMethodInvoker _completion = new NativeMethodInvoker("completion.dll");
		public static void completion_setup_c(int attribute, int ival)
		{
			// Passes an attribute code and integer value straight through; what each code means is
			// decided on the native side.
			_completion.GetMethod<_completion_setup_c>("completion_setup_c")(attribute, ival);
		}
		/// <summary>
		/// Marshaling follows the delegate signatures rather than the public wrappers, so each
		/// private delegate must keep the native export's parameter order, types and In/Out
		/// attributes.
		/// </summary>
		private delegate void _completion_setup_c(int attriubte, int ival);

		public static void COMPLETION_IPR_C(
			[In, Out] completion_main_type completion,
			[In] String blob,
			[In, Out] ref int size,
			[Out] completion_ipr_results_type results,
			[In, Out] ref int rcode,
			[In] int blob_len
		)
		{
			// size is passed by reference so the native call can change it, and the string's
			// length travels separately as the last argument.
			_completion.GetMethod<_COMPLETION_IPR_C>("COMPLETION_IPR_C")(completion, blob, ref size, results, ref rcode, blob_len);
		}
		private delegate void _COMPLETION_IPR_C(
			[In, Out] completion_main_type completion,
			[In] String blob,
			[In, Out] ref int size,
			[Out] completion_ipr_results_type results,
			[In, Out] ref int rcode,
			[In] int blob_len
		);

		public static void COMPLETION_SKIN_C(
			[In, Out] completion_main_type completion,
			[In] String blob,
			[In, Out] completion_results_type results,
			[In, Out] ref int rcode,
			[In] int blob_len
		)
		{
			// Unlike the GFA variant, results is marked In and Out here, so its current contents
			// are marshaled into the call as well as back.
			_completion.GetMethod<_COMPLETION_SKIN_C>("COMPLETION_SKIN_C")(completion, blob, results, ref rcode, blob_len);
		}
		private delegate void _COMPLETION_SKIN_C(
			[In, Out] completion_main_type completion,
			[In] String blob,
			[In, Out] completion_results_type results,
			[In, Out] ref int rcode,
			[In] int blob_len
		);

		public static void COMPLETION_IPR_GFA_C(
			[In, Out] completion_main_type completion,
			[In] String GFA,
			[In] characterisation_control_type charac,
			[In, Out] ref int size,
			[Out] completion_ipr_results_type results,
			[In, Out] ref int rcode,
			[In] int GFA_len
		)
		{
			// Same flow as COMPLETION_IPR_C, but the fluid is described by the GFA string together
			// with the characterisation control, which is input only.
			_completion.GetMethod<_COMPLETION_IPR_GFA_C>("COMPLETION_IPR_GFA_C")(completion, GFA, charac, ref size, results, ref rcode, GFA_len);
		}
		private delegate void _COMPLETION_IPR_GFA_C(
			[In, Out] completion_main_type completion,
			[In] String GFA,
			[In] characterisation_control_type charac,
			[In, Out] ref int size,
			[Out] completion_ipr_results_type results,
			[In, Out] ref int rcode,
			[In] int GFA_len
		);

		public static void COMPLETION_SKIN_GFA_C(
			[In, Out] completion_main_type completion,
			[In] String GFA,
			[In] characterisation_control_type charac,
			[Out] completion_results_type results,
			[In, Out] ref int rcode,
			[In] int GFA_len
		)
		{
			_completion.GetMethod<_COMPLETION_SKIN_GFA_C>("COMPLETION_SKIN_GFA_C")(completion, GFA, charac, results, ref rcode, GFA_len);
		}
		private delegate void _COMPLETION_SKIN_GFA_C(
			[In, Out] completion_main_type completion,
			[In] String GFA,
			[In] characterisation_control_type charac,
			[Out] completion_results_type results,
			[In, Out] ref int rcode,
			[In] int GFA_len
		);

		public static fman_stream_type GetFluidFromBlob(
			[In, Out] completion_main_type completion,
			[In] String blob,
			[In] int blob_len,
			[In, Out] ref int rcode
		)
		{
			// The native export fills this fresh stream, and it is returned regardless of rcode,
			// so callers check rcode before relying on it.
			var ms = new fman_stream_type();
			var del = _completion.GetMethod<_COMPLETION_FLUID>("BLOB_TO_FMAN_STREAM_C");
			del(completion, blob, ms, ref rcode, blob_len);
			return ms;
		}
		private delegate void _COMPLETION_FLUID(
			[In, Out] completion_main_type completion,
			[In] string blob,
			[In, Out] fman_stream_type stream,
			[In, Out] ref int rcode,
			[In] int blob_len
		);
		public static fman_stream_type GetFluidFromGfa(
			[In, Out] completion_main_type completion,
			[In] String GFA,
			[In] characterisation_control_type charac,
			[In, Out] ref int rcode,
			[In] int GFA_len
		)
		{
			var ms = new fman_stream_type();
			// The export name differs from the delegate type name; only this string has to match
			// the native symbol exactly.
			var del = _completion.GetMethod<_COMPLETION_FLUID_GFA>("BLOB_TO_FMAN_STREAM_GFA_C");
			del(completion, GFA, charac, ms, ref rcode, GFA_len);
			return ms;
		}
		private delegate void _COMPLETION_FLUID_GFA(
			[In, Out] completion_main_type completion,
			[In] string GFA,
			[In] characterisation_control_type charac,
			[In, Out] fman_stream_type stream,
			[In, Out] ref int rcode,
			[In] int GFA_len
		);
	}
}
