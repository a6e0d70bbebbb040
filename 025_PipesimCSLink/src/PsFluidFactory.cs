/*
 * Abstract fluid factory whose public CreateFluid overloads forward to the internal CreatePsFluid
 * overloads that subclasses implement.
 */
namespace PipesimCSLink
{
	internal abstract class PsFluidFactory : IPsFluidFactory
	{
		public abstract void ClearAllFluids();

		internal abstract FluidWithHandle CreatePsFluid();

		internal abstract FluidWithHandle CreatePsFluid(IPsFluid fluid);

		public IPsFluid CreateFluid()
		{
			return CreatePsFluid();
		}

		public IPsFluid CreateFluid(IPsFluid fluid)
		{
			return CreatePsFluid(fluid);
		}
	}
}
