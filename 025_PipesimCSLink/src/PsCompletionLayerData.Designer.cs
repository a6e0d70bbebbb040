using PipesimCSLink;

namespace PipesimCSLink
{
	public class PsCompletionLayerData : NativeStructureWrapper<completion_b_data_type>
	{
		public bool AllowsInjection
		{
			get { return NativeStructure.layer_allows_injection; }
			set { NativeStructure.layer_allows_injection = value; }
		}

		public bool AllowsProduction
		{
			get { return NativeStructure.layer_allows_production; }
			set { NativeStructure.layer_allows_production = value; }
		}

		public double ReservoirTemperature
		{
			get { return NativeStructure.t_layer; }
			set { NativeStructure.t_layer = value; }
		}

		public double ReservoirPressure
		{
			get { return NativeStructure.pws_i; }
			set { NativeStructure.pws_i = value; }
		}

		public bool ConingDataPresent
		{
			get { return NativeStructure.ifp_coning; }
			set { NativeStructure.ifp_coning = value; }
		}

		public bool IsActive
		{
			get { return NativeStructure.active; }
			set { NativeStructure.active = value; }
		}

		public IPsFluid LayerFluid
		{
			set
			{
				var layerFluidExternal = value as FluidWithHandle;
				ExceptionHelper.ThrowIfFalse(value == null || layerFluidExternal != null, "Cannot set LayerFluid with invalid fluid.");
				NativeStructure.layer_handle = layerFluidExternal != null ? layerFluidExternal.HandleValue : 0;
			}
		}
		internal PsCompletionLayerData(completion_b_data_type bdata) : base(bdata) { }
	}
}
