// Stand-in for the native PVT services behind 084 (see NativeMethods.cs): the native classes of
// Velroren.PIPESIM.PVTServices, each built on the native PVT Toolbox object it extends (its first
// field), and the toolbox's MFL file reader.
using System;

namespace Velroren.PVTToolbox.IO
{
    /// <summary>Reads a multiphase flash library (MFL) file: its name is kept, the reading is the engine's.</summary>
    public struct MFLFileReader
    {
        internal IntPtr data;
    }
}

namespace Velroren.PIPESIM.PVTServices
{
    public struct Setup
    {
    }

    public struct Flash
    {
        public Velroren.PVTToolbox.Model.Flash Base;
    }

    public struct FlashResults
    {
        public Velroren.PVTToolbox.Common.FlashResults Base;
    }

    public struct CommonPlottingObject
    {
        public Velroren.PVTToolbox.Common.CommonPlottingObject Base;
    }

    public struct CharacterisationControl
    {
        public Velroren.PVTToolbox.Model.CharacterisationControl Base;
    }

    public struct CompositionalFluid
    {
        public Velroren.PVTToolbox.Model.CompositionalFluid Base;
    }

    public struct MFLFileReader
    {
        public Velroren.PVTToolbox.IO.MFLFileReader Base;
    }

    /// <summary>The tuning's configuration is read by the engine; the stand-in keeps none.</summary>
    public struct Tuning
    {
    }
}
