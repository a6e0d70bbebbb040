/*
 * Binds exported native fluid-manager routines to static delegates and exposes them through
 * IPsFluidMan. Load must succeed before any other call, since every wrapper invokes a delegate it
 * sets. Stream operations share one path: an input is reduced to a native structure, which goes
 * through fmanc_stream_st and then fmanc_stream_flowing. Mix and separate consume those flashed
 * structures. Any non-zero native return code becomes an exception. The one-property calculations
 * all pass through Calculate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace PipesimCSLink
{
	internal class PsFluidMan : NativeDllWrapper, IPsFluidMan
	{
		#region DLL Binding
		delegate void FluidmanSetupC([In] int att, [In] int val);

		/// <summary>
		/// Shared signature for the one-property routines: fluid handle, two inputs, one output and
		/// a return code.
		/// </summary>
		delegate void FmanCalculateOneProperty([In] int handle, [In] double input1, [In] double input2, out double output, out int rcode);

		delegate void FmancMix(
			[In] IntPtr[] in_streams,
			[In] int nStreams,
			[In, Out] fman_stream_type out_stream,
			out int rcode);

		private static FmancPreciousMark _fmancPreciousMark;

		delegate void FmancPreciousMark([In] IntPtr handlePtr, [In] string mbaltype, out int rcode);

		private static FmancMix _fmancMix;

		delegate void FmancSeparate(
			[In] fman_stream_type istream,
			[In] string isep_type,
			[In] double eff,
			[In] double minimum_flow,
			[Out] fman_stream_type keep_stream,
			[Out] fman_stream_type chuk_stream,
			out int rcode);

		private static FmancSeparate _fmancSeparate;

		delegate void FmancStreamCheck([In] fman_stream_type stream, out int rcode);

		private static FmancStreamCheck _fmancStreamCheck;

		delegate void FmancStreamFlowing([In, Out] fman_stream_type stream, out int rcode);

		private static FmancStreamFlowing _fmancStreamFlowing;

		delegate void FmancStreamSt([In, Out] fman_stream_type stream, out int rcode);

		private static FmancStreamSt _fmancStreamSt;

		private static FluidmanSetupC _fluidmanSetupC;

		private static FmanCalculateOneProperty _fmancGetBppt;

		/// <summary>
		/// Static, so the preparatory flash in fmanc_gptfs and fmanc_gpsft runs at most once for
		/// the class, across all instances and fluids.
		/// </summary>
		private static bool _flashedOnce = false;
		private static FmanCalculateOneProperty _fmancGptfs;
		private static FmanCalculateOneProperty _fmancGpsft;

		public static bool Load(string dllDirectory)
		{
			// A failed DLL load returns false without binding anything.
			bool ok = NativeDllWrapper.LoadDll(dllDirectory);
			if (!ok)
			{
				return false;
			}

			// Delegates are looked up by export name only when IsDllLoaded reports false; a
			// successful load returns true either way.
			if (IsDllLoaded == false)
			{
				_fmancStreamSt = GetMethod<FmancStreamSt>("fmanc_stream_st");
				_fmancStreamFlowing = GetMethod<FmancStreamFlowing>("fmanc_stream_flowing");
				_fmancMix = GetMethod<FmancMix>("fmanc_mix");
				_fmancSeparate = GetMethod<FmancSeparate>("fmanc_separate");
				_fmancStreamCheck = GetMethod<FmancStreamCheck>("fmanc_stream_check");
				_fluidmanSetupC = GetMethod<FluidmanSetupC>("fluidman_setup_c");
				_fmancPreciousMark = GetMethod<FmancPreciousMark>("fmanc_precious_mark");
				_fmancGetBppt = GetMethod<FmanCalculateOneProperty>("fmanc_get_bppt");
				_fmancGptfs = GetMethod<FmanCalculateOneProperty>("fmanc_gptfs");
				_fmancGpsft = GetMethod<FmanCalculateOneProperty>("fmanc_gpsft");
			}
			return true;
		}
		#endregion DLL Binding

		#region fmanc_stream_st
		internal void fmanc_stream_st(fman_stream_type stream, out int rcode)
		{
			_fmancStreamSt(stream, out rcode);
		}
		#endregion fmanc_stream_st

		#region fmanc_stream_flowing
		internal void fmanc_stream_flowing(fman_stream_type stream, out int rcode)
		{
			_fmancStreamFlowing(stream, out rcode);
		}
		#endregion fmanc_stream_flowing

		#region FlashStream
		public IPsFluidStreamResult FlashStream(IPsFluidStreamCommon stream)
		{
			// A stream that is already a result is returned as is, without a second flash.
			var sresult = stream as IPsFluidStreamResult;
			if (sresult != null)
				return sresult;

			using (var strm = new PsFluidStream(stream))
			{
				fman_stream_type manforStrm = strm.ToNativeStructure();
				int rcode;
				// fmanc_stream_st runs before fmanc_stream_flowing on the same structure, and that
				// structure is the one wrapped as the result.
				fmanc_stream_st(manforStrm, out rcode);
				ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode in fmanc_stream_st");
				fmanc_stream_flowing(manforStrm, out rcode);
				ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode in fmanc_stream_flowing");
				return new PsFluidStreamResult(manforStrm);
			}
		}

		public IPsFluidStreamSimpleResult FlashStreamToSimpleResult(IPsFluidStreamCommon stream)
		{
			// A PsFluidStreamResult is rewrapped without calling native code; only PsFluidStream
			// is flashed, and any other implementation throws.
			var sresult = stream as PsFluidStreamResult;
			if (sresult != null)
				return new PsFluidStreamSimpleResult(sresult.ToNativeStructure());

			var sbsPsFluidStream = stream as PsFluidStream;
			if (sbsPsFluidStream == null)
				throw new InvalidOperationException("Input stream is of invalid type for this operation.");

			var nativeStream = sbsPsFluidStream.ToNativeStructure();
			int rcode;
			fmanc_stream_st(nativeStream, out rcode);
			ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode in fmanc_stream_st");
			fmanc_stream_flowing(nativeStream, out rcode);
			ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode in fmanc_stream_flowing");
			return new PsFluidStreamSimpleResult(nativeStream);
		}
		#endregion FlashStream

		#region fmanc_mix
		public void fmanc_mix(
			IPsFluidStreamCommon[] inStreams,
			out IPsFluidStreamResult outStream)
		{
			// No inputs gives a null result and no native call; a null array makes Any throw
			// ArgumentNullException.
			if (!inStreams.Any())
			{
				outStream = null;
				return;
			}

			var intPtrs = new List<IntPtr>();
			// Each input is flashed to a simple result first, and the native structures of those
			// results are what get marshalled.
			var simpleStreams = (from x in inStreams.Select(FlashStreamToSimpleResult).OfType<NativeStructureWrapper<fman_stream_type>>() select x.ToNativeStructure()).ToArray();
			var outNativeStream = new fman_stream_type();
			// The map supplies one unmanaged pointer per structure and stays alive until fmanc_mix
			// returns; it is disposed before the output is wrapped.
			using (var ptrMap = new MarshalStructureBufferMap(simpleStreams.Cast<object>()))
			{
				foreach (fman_stream_type nativeInStream in simpleStreams)
				{
					intPtrs.Add(ptrMap[nativeInStream]);
				}

				int rcode;
				_fmancMix(intPtrs.ToArray(), intPtrs.Count, outNativeStream, out rcode);
				ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode in fmanc_mix");
			}

			outStream = new PsFluidStreamResult(outNativeStream);
		}
		#endregion fmanc_mix

		#region fmanc_separate
		public void fmanc_separate(
			IPsFluidStreamCommon istream,
			SeparatorTypes separatorType,
			double efficiency,
			double minimumFlow,
			out IPsFluidStreamResult keepStream,
			out IPsFluidStreamResult chukStream)
		{
			var nativeKeepStr = new fman_stream_type();
			var nativeChukStr = new fman_stream_type();
			// The input is flashed the same way as each mix input, and its structure goes in with
			// the separator type's description string.
			var sbsPsFluidStream = FlashStreamToSimpleResult(istream) as IPsFluidStreamSimpleResult;
			int rcode;
			_fmancSeparate(
				((NativeStructureWrapper<fman_stream_type>)sbsPsFluidStream).ToNativeStructure(),
				EnumHelper.GetDescription(separatorType),
				efficiency,
				minimumFlow,
				nativeKeepStr,
				nativeChukStr,
				out rcode);
			ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode in fmanc_separate");

			keepStream = new PsFluidStreamResult(nativeKeepStr);
			chukStream = new PsFluidStreamResult(nativeChukStr);
		}
		#endregion fmanc_separate

		#region fmanc_stream_check
		internal void fmanc_stream_check(fman_stream_type stream, out int rcode)
		{
			_fmancStreamCheck(stream, out rcode);
		}
		#endregion fmanc_stream_check

		#region fluidman_setup_c
		public void fluidman_setup_c(int att, int val)
		{
			_fluidmanSetupC(att, val);
		}
		#endregion fluidman_setup_c

		#region fmanc_precious_mark
		public void fmanc_precious_mark(IntPtr handlePtr, FluidModelTypes fluidType)
		{
			int rcode;
			_fmancPreciousMark(handlePtr, EnumHelper.GetDescription(fluidType), out rcode);
			ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from fmanc_precious_mark");
		}
		#endregion fmanc_precious_mark

		#region fmanc_get_bppt
		public void fmanc_get_bppt(IPsFluid fluid, double temp, out double bpp, double tol = 0.5)
		{
			// tol is passed as the second input, so a call without it uses 0.5.
			Calculate(fluid, temp, tol, out bpp, _fmancGetBppt, "fmanc_get_bppt");
		}
		#endregion fmanc_get_bppt

		#region fmanc_gptfs
		public void fmanc_gptfs(IPsFluid fluid, double pressure, double temp, out double entropy)
		{
			if (!_flashedOnce)
			{
				// Only the fluid given on the first call across the class is flashed with these
				// fixed arguments; later calls skip it.
				fluid.Flash(14.7, 60, -1e+31, 0, FlowrateTypes.Mass, false);
				_flashedOnce = true;
			}
			Calculate(fluid, pressure, temp, out entropy, _fmancGptfs, "fmanc_gptfs");
		}
		#endregion fmanc_gptfs

		#region fmanc_gpsft
		public void fmanc_gpsft(IPsFluid fluid, double pressure, double entropy, out double temperature)
		{
			if (!_flashedOnce)
			{
				fluid.Flash(14.7, 60, -1e+31, 0, FlowrateTypes.Mass, false);
				_flashedOnce = true;
			}
			Calculate(fluid, pressure, entropy, out temperature, _fmancGpsft, "fmanc_gpsft");
		}
		#endregion fmanc_gpsft

		#region Private Methods 
		/// <summary>
		/// The cast throws InvalidCastException for any IPsFluid that is not a FluidWithHandle;
		/// only the handle value reaches native code.
		/// </summary>
		private static void Calculate(IPsFluid fluid, double input1, double input2, out double output, FmanCalculateOneProperty caller, string methodName)
		{
			int rcode;
			int handle = ((FluidWithHandle)fluid).HandleValue;
			caller(handle, input1, input2, out output, out rcode);
			ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from " + methodName);
		}
		#endregion

	}
}
