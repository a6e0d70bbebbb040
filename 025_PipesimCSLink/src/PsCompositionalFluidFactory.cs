/*
 * Creates compositional fluids that all share one native compositional wrapper and fluid manager,
 * and clears them in bulk. Fluids made from a GFA string get the characterization settings last
 * assigned through CharacterizationControl.
 */
namespace PipesimCSLink
{
    internal class PsCompositionalFluidFactory : PsFluidFactory, IPsCompositionalFluidFactory
    {
        private readonly IPsCompositional _compositional;
        private readonly IPsFluidMan _fman;
        /// <summary>
        /// Null until CharacterizationControl is assigned; read each time a fluid is created from a
        /// GFA string.
        /// </summary>
        private CharacterizationControlSettings _settings;
        internal PsCompositionalFluidFactory(IPsCompositional compositional, IPsFluidMan fman)
        {
            _compositional = compositional;
            _fman = fman;
        }

        #region Overrides of PsFluidFactory

        public override void ClearAllFluids()
        {
            // Calls compc_unmark_all_precious before compc_wipe_all_compositions, then releases
            // the handle pointers PsLink tracks for compositional fluids.
            _compositional.compc_unmark_all_precious();
            _compositional.compc_wipe_all_compositions();
            PsLink.ReleaseAllFluidHandlePtr(FluidModelTypes.Compositional);
        }

        internal override FluidWithHandle CreatePsFluid()
        {
            return CreatePsCompositionalFluid();
        }

        internal override FluidWithHandle CreatePsFluid(IPsFluid fluid)
        {
            // Copies go through the PsCompositionalFluid copy constructor; any other fluid type
            // throws NotImplementedException.
            if (fluid.FluidType == FluidModelTypes.Compositional)
            {
                return new PsCompositionalFluid((PsCompositionalFluid)fluid);
            }
            throw new System.NotImplementedException("Incorrect fluid type for this factory.");
        }
        #endregion

        #region IPsCompositionalFluidFactory members

        public IPsCompositionalFluid CreateCompositionalFluid()
        {
            return CreatePsCompositionalFluid();
        }

        /// <summary>
        /// Returns a fluid with no GFA; SetGfa must be called on it before its attributes or
        /// flashes work.
        /// </summary>
        internal PsCompositionalFluid CreatePsCompositionalFluid()
        {
            return new PsCompositionalFluid(_compositional, _fman);
        }

        public IPsCompositionalFluid CreateCompositionalFluid(string gfa)
        {
            return new PsCompositionalFluid(_compositional, _fman, _settings, gfa);
        }

        public CharacterizationControlSettings CharacterizationControl
        {
            get { return _settings; }
            set
            {
                _settings = value;
             }
        }

        #endregion
    }
}
