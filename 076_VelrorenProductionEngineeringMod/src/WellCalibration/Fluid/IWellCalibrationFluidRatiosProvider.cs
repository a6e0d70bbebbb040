using System;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.Fluid
{
    /// <summary>
    /// Provides access to current producing fluid ratio data.
    /// This provider is used to abstract away different ways of getting producing ratios, for example from a SimulationCase's input profile section, from
    /// current producing fluid ratios for some nodal volumes, etc.
    /// Please note:
    /// 1, The model system does not care about detailed node volume ratios in a SimulationCase's input profile section. What it cares for a calibration is
    ///    only the overall producing ratios, i.e. the model system only needs several factors specifically predefined, refer to
    ///   <see cref="Velroren.Production.Engineering.Model.Infrastructure.Production.WellCalibration.Parameters.FluidPVT.CalibrationFluidPVT.UpdateRatiosWithoutPVTReset" />
    /// 2, A client of the model system such as the TUNE web client or calibration wizard may present some UI pages letting user modify plenty node volume
    /// ratios in the producing fluid profile section. The client needs to get the final overall producing ratios prior to launching a calibration, so that
    /// user does not need to do any extra work.
    /// When launching a calibration, the client can construct a WellCalibrationParameter, which contains a FluidPVTParameter containing various producing ratios.
    /// The FluidPVTParameter is constructed from the provider implementation passed to the constructor, or the default provider implementation for an invalid provider.
    /// If user modified nodal volume ratios as above, an implementation of the provider can be created to package up those and provides overall producing ratios.
    /// </summary>
    /// <remarks>
    /// Use singleton pattern as this provider implementation seems just simple return the ratios, which should be as efficient as possible and
    /// we pay the allocation once.
    /// </remarks>
    public interface IWellCalibrationFluidRatiosProvider
    {
        /// <summary>
        /// Gets the most recent fluid ratios of the source.
        /// </summary>
        /// <remarks>
        /// Since known implementation may cache initial ratios for calibration history, it's possible that callers pass a fluid source of a different ID
        /// - implementations may ignore the ID or specify a <see cref="ArgumentException"/>.
        /// </remarks>
        /// <param name="source">the source containing fluid ratios</param>
        /// <returns>producing ration data of the source; or null - represents the override source has no valid ratios.</returns>
        IFluidRatios GetFluidRatios(IOverrideFluidSource source);
        
        /// <summary>
        /// Reset the stored ratios for a calibration run.
        /// </summary>
        void Reset();
    }
}
