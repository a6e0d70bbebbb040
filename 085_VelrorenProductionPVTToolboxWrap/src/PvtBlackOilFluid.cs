/*
 * Wraps a native BlackOilFluid held in unmanaged memory and exposes its presence checks, property
 * getters and setters, correlation choices and tuning data to managed callers. The constructor
 * allocates a block with Marshal.AllocHGlobal, builds a native fluid in it and stores the pointer
 * in m_BlackOilFluid, which is the state the other members share. Nearly every member forwards to
 * the native method of the same name through that pointer, casts enum arguments or results, and
 * calls GC.KeepAlive(this) before returning. Dispose runs the native Dispose and frees the block,
 * leaving the pointer null. Members that dereference the pointer must therefore be called before
 * Dispose.
 */
using System;
using System.Runtime.InteropServices;
using Velroren.PVTToolbox.Common;
using Velroren.PVTToolbox.Model;

namespace Velroren.Production.PVTToolboxWrapper
{
    public partial class PvtBlackOilFluid : IDisposable
    {
        /// <summary>
        /// Builds this wrapper's own native fluid from the one pvalue points at, in a block it
        /// allocates itself. The wrapper owns that new block, not the memory behind pvalue, so the
        /// caller stays responsible for pvalue. pvalue must point at a valid fluid, because it is
        /// dereferenced with no null check.
        /// </summary>
        unsafe public PvtBlackOilFluid(Velroren.PVTToolbox.Model.BlackOilFluid* pvalue)
        {
            // Sized with sizeof of the native struct, so the block holds exactly one
            // BlackOilFluid. AllocHGlobal throws OutOfMemoryException when it cannot allocate, so
            // control never reaches the construction step with an unallocated block.
            Velroren.PVTToolbox.Model.BlackOilFluid* fluid = (Velroren.PVTToolbox.Model.BlackOilFluid*)Marshal.AllocHGlobal(sizeof(Velroren.PVTToolbox.Model.BlackOilFluid));
            // Becomes true only after the native constructor returns. This lets the finally block
            // tell a completed build from one that threw.
            bool constructed = false;
            try
            {
                *fluid = new Velroren.PVTToolbox.Model.BlackOilFluid(*pvalue);
                constructed = true;
            }
            finally
            {
                // If the native constructor threw, the block is freed here and the exception keeps
                // propagating. No unmanaged memory is left behind, and the field is never assigned
                // a half-built fluid. When construction succeeds, the block is kept.
                if (!constructed)
                {
                    Marshal.FreeHGlobal((IntPtr)fluid);
                }
            }
            // From here on the block belongs to this instance. ReleaseNativeFluid releases it when
            // Dispose runs.
            m_BlackOilFluid = fluid;
            // Keeps the wrapper reachable up to this point. The same call ends nearly every member
            // below, so the object cannot become eligible for collection while a native call
            // through its pointer is still running.
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Dispose-pattern hook. With disposing true it releases the native fluid; with false it
        /// does nothing, so the unmanaged block is released only through the Dispose(true) path. An
        /// override in a derived class should call this base version so the release still happens.
        /// </summary>
        protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseNativeFluid();
            }
        }

        /// <summary>
        /// Public entry point for releasing the native fluid. Calling it more than once is
        /// harmless, because ReleaseNativeFluid skips a null pointer and clears the field after
        /// freeing.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Tells the runtime that no finalization is needed for this object, since its native
            // fluid has already been released.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Tears the native fluid down in two steps that must stay in this order. First the native
        /// Dispose runs on the struct while its memory is still allocated, then FreeHGlobal returns
        /// the block. For example, Dispose() followed by Dispose() finds temp null on the second
        /// call and only reaches GC.KeepAlive.
        /// </summary>
        unsafe private void ReleaseNativeFluid()
        {
            // Copies the field into a local, so the null test, the native Dispose and the free all
            // act on the same pointer.
            Velroren.PVTToolbox.Model.BlackOilFluid* temp = m_BlackOilFluid;
            if (temp != null)
            {
                ((Velroren.PVTToolbox.Model.BlackOilFluid*)temp)->Dispose();
                Marshal.FreeHGlobal((IntPtr)temp);
                // Clearing the field is what makes a repeated release a no-op. Without it, a
                // second Dispose would run the native Dispose and free the same block again.
                m_BlackOilFluid = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the owned pointer without handing over ownership, so callers must not free it.
        /// After Dispose it is null and any earlier copy points at freed memory. Callers should
        /// keep this wrapper alive, and undisposed, for as long as they use the pointer.
        /// </summary>
        unsafe public Velroren.PVTToolbox.Model.BlackOilFluid* GetNativeHandle()
        {
            return m_BlackOilFluid;
        }

        /// <summary>
        /// Lets the native IsEquivalentTo decide equivalence, passing other's fluid as a
        /// dereferenced value; the wrapper adds no checks of its own. other must be non-null, or
        /// reading other.m_BlackOilFluid throws NullReferenceException, and neither wrapper may be
        /// disposed. The U1 return attribute, here and on the other bool members, marshals the
        /// result as a one-byte boolean across interop.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool IsEquivalentTo(PvtBlackOilFluid other)
        {
            Velroren.PVTToolbox.Model.BlackOilFluid* temp = m_BlackOilFluid;
            bool result;
            Velroren.PVTToolbox.Model.BlackOilFluid* temp2 = other.m_BlackOilFluid;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)temp)->IsEquivalentTo(*(Velroren.PVTToolbox.Model.BlackOilFluid*)temp2);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Reports whether the native fluid holds an oil gravity. GetOilAPI and
        /// GetOilSpecificGravity use this same test to choose between a native value and NaN.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasOilGravity()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasOilGravity();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// The wrapper enum is cast to the Common enum by numeric value, with no validation. When
        /// checking before a read, pass the same conditions value to GetGasSpecificGravity.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasGasSpecificGravity(pvtEnumGasSpecGravCondition conditions)
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasGasSpecificGravity((Velroren.PVTToolbox.Common.pvtEnumGasSpecGravCondition)conditions);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Presence check for the water gravity. GetWaterSpecificGravity does not consult it, so
        /// callers test this first when the value may be missing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasWaterGravity()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasWaterGravity();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// HasGas, HasOil and HasWater report which phases the native fluid holds. The wrapper
        /// caches nothing, so each call asks the native fluid again.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasGas()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasGas();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasOil()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasOil();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasWater()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasWater();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Ratio presence flags. GetWaterGasRatio and GetWaterOilRatio below do not check them, so
        /// callers test the matching flag first when a ratio may be absent.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasGasOilRatio()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasGasOilRatio();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasWaterGasRatio()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasWaterGasRatio();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasWaterOilRatio()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasWaterOilRatio();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Presence flags for the Stp values. GetGasStpDensity, GetOilStpDensity, GetGasStpZFactor
        /// and GetWaterStpDensity return whatever the native getter yields, regardless of these
        /// flags.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasGasStpDensity()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasGasStpDensity();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasOilStpDensity()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasOilStpDensity();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasGasStpZFactor()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasGasStpZFactor();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasWaterStpDensity()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasWaterStpDensity();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Reads the native tuning state directly. SetSolutionGasOilRatioTuningPoint, the setter
        /// with the matching name, writes through SetTuningPoint rather than a direct native call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasSolutionGasOilRatioTuningPoint()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasSolutionGasOilRatioTuningPoint();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// HasOilViscosityDeadTuningPoints further down forwards to this same native check, so the
        /// two members always give the same answer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasDeadOilViscosityCoefficientData()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasDeadOilViscosityCoefficientData();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Guards the native read with HasOilGravity and returns double.NaN when the fluid has no
        /// oil gravity, so the native getter is only reached when a value exists. NaN compares
        /// unequal to everything, itself included, so callers must test with double.IsNaN. For
        /// example, a fluid with no oil gravity yields NaN, and result == double.NaN is false even
        /// then.
        /// </summary>
        unsafe public double GetOilAPI()
        {
            if (((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasOilGravity())
            {
                double result;
                result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilAPI();
                GC.KeepAlive(this);
                return result;
            }
            // The NaN path also calls GC.KeepAlive, so the wrapper stays reachable through the
            // native HasOilGravity call on both exits.
            GC.KeepAlive(this);
            return double.NaN;
        }

        /// <summary>
        /// Uses the same guard as GetOilAPI: the specific gravity is read only when HasOilGravity
        /// is true, otherwise double.NaN is returned. The initial 0 is overwritten before it is
        /// used.
        /// </summary>
        unsafe public double GetOilSpecificGravity()
        {
            if (((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasOilGravity())
            {
                double result = 0;
                result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilSpecificGravity();
                GC.KeepAlive(this);
                return result;
            }
            GC.KeepAlive(this);
            return double.NaN;
        }

        /// <summary>
        /// Unlike the oil gravity getters, this has no presence check. If there is no gas gravity
        /// for these conditions, the result is whatever the native getter returns, so call
        /// HasGasSpecificGravity with the same conditions first when it may be missing.
        /// </summary>
        unsafe public double GetGasSpecificGravity(pvtEnumGasSpecGravCondition conditions)
        {
            double result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasSpecificGravity((Velroren.PVTToolbox.Common.pvtEnumGasSpecGravCondition)conditions);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Reads straight through without consulting HasWaterGravity. GetWaterSalinity below
        /// follows the same pattern.
        /// </summary>
        unsafe public double GetWaterSpecificGravity()
        {
            double result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetWaterSpecificGravity();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetWaterSalinity()
        {
            double result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetWaterSalinity();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// This Stp getter and the three after it forward unconditionally. They rely on the caller
        /// to check the matching Has flag when a value may be missing.
        /// </summary>
        unsafe public double GetGasStpDensity()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasStpDensity();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetOilStpDensity()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilStpDensity();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetGasStpZFactor()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasStpZFactor();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetWaterStpDensity()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetWaterStpDensity();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// GetGasPpc and GetGasTpc read the two values that SetGasPpcTpc passes to the native fluid
        /// in one call.
        /// </summary>
        unsafe public double GetGasPpc()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasPpc();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetGasTpc()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasTpc();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Each of the three stock-tank relative volumes comes straight from the native fluid. The
        /// wrapper applies no unit conversion or scaling to any returned double.
        /// </summary>
        unsafe public double GetStockTankRelativeGasVolume()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetStockTankRelativeGasVolume();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetStockTankRelativeOilVolume()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetStockTankRelativeOilVolume();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetStockTankRelativeWaterVolume()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetStockTankRelativeWaterVolume();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Not gated by HasWaterGasRatio; check that flag first if the ratio may be absent.
        /// </summary>
        unsafe public double GetWaterGasRatio()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetWaterGasRatio();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Not gated by HasWaterOilRatio; check that flag first if the ratio may be absent.
        /// </summary>
        unsafe public double GetWaterOilRatio()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetWaterOilRatio();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Each thermal getter from here through GetSpecificLatentHeatOfVaporization has a setter
        /// of the same name further down. That setter passes its argument to the native fluid
        /// unchanged, so a value set there is read back through here.
        /// </summary>
        unsafe public double GetGasSpecificHeatCapacity()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasSpecificHeatCapacity();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetOilSpecificHeatCapacity()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilSpecificHeatCapacity();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetWaterSpecificHeatCapacity()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetWaterSpecificHeatCapacity();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetGasThermalConductivity()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasThermalConductivity();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetOilThermalConductivity()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilThermalConductivity();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetWaterThermalConductivity()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetWaterThermalConductivity();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetSpecificLatentHeatOfVaporization()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetSpecificLatentHeatOfVaporization();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Coefficients A and B are read independently. HasDeadOilViscosityCoefficientData is the
        /// presence check for this data, and neither getter consults it.
        /// </summary>
        unsafe public double GetDeadOilViscosityCoefficientA()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetDeadOilViscosityCoefficientA();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetDeadOilViscosityCoefficientB()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetDeadOilViscosityCoefficientB();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Sets both gas values in one native call, so this wrapper offers no way to change one
        /// without the other. The arguments are forwarded with no range checking; a Tpc of 0, for
        /// example, reaches the native fluid as is.
        /// </summary>
        unsafe public void SetGasPpcTpc(double Ppc, double Tpc)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetGasPpcTpc(Ppc, Tpc);
            GC.KeepAlive(this);
        }


        /// <summary>
        /// This setter and the thermal setters after it pass their double straight to the native
        /// fluid. Any validation or rejection happens there, not in the wrapper.
        /// </summary>
        unsafe public void SetGasSpecificHeatCapacity(double gasCp)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetGasSpecificHeatCapacity(gasCp);
            GC.KeepAlive(this);
        }

        unsafe public void SetOilSpecificHeatCapacity(double oilCp)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetOilSpecificHeatCapacity(oilCp);
            GC.KeepAlive(this);
        }

        unsafe public void SetWaterSpecificHeatCapacity(double waterCp)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetWaterSpecificHeatCapacity(waterCp);
            GC.KeepAlive(this);
        }

        unsafe public void SetGasThermalConductivity(double gasTc)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetGasThermalConductivity(gasTc);
            GC.KeepAlive(this);
        }

        unsafe public void SetOilThermalConductivity(double oilTc)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetOilThermalConductivity(oilTc);
            GC.KeepAlive(this);
        }

        unsafe public void SetWaterThermalConductivity(double waterTc)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetWaterThermalConductivity(waterTc);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Pairs with GetSpecificLatentHeatOfVaporization; the argument is forwarded unchanged.
        /// </summary>
        unsafe public void SetSpecificLatentHeatOfVaporization(double specificLatentHeatOfVaporization)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetSpecificLatentHeatOfVaporization(specificLatentHeatOfVaporization);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// A and B are written by separate calls. A read between the two calls sees the new A
        /// alongside the old B.
        /// </summary>
        unsafe public void SetDeadOilViscosityCoefficientA(double coeffA)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetDeadOilViscosityCoefficientA(coeffA);
            GC.KeepAlive(this);
        }

        unsafe public void SetDeadOilViscosityCoefficientB(double coeffB)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetDeadOilViscosityCoefficientB(coeffB);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads the native Common enum and casts it back to the return type by numeric value. The
        /// cast does not validate, so if the enum named in the signature is a separate type, its
        /// members must keep the same numbers as the Common one.
        /// </summary>
        unsafe public pvtEnumOilFVFSaturatedCorrelation GetOilFVFSaturatedCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumOilFVFSaturatedCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilFVFSaturatedCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumOilFVFSaturatedCorrelation)result;
        }

        unsafe public pvtEnumOilFVFUnsaturatedCorrelation GetOilFVFUnsaturatedCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumOilFVFUnsaturatedCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilFVFUnsaturatedCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumOilFVFUnsaturatedCorrelation)result;
        }

        /// <summary>
        /// Follows the same cast-back pattern. The wrapper holds no copy of the correlation, so the
        /// result reflects the latest native setting.
        /// </summary>
        unsafe public pvtEnumOilBubblePointCorrelation GetOilBubblePointCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumOilBubblePointCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilBubblePointCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumOilBubblePointCorrelation)result;
        }

        unsafe public pvtEnumGasOilRatioCorrelation GetGasOilRatioCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumGasOilRatioCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasOilRatioCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumGasOilRatioCorrelation)result;
        }

        unsafe public pvtEnumOilViscosityDeadCorrelation GetOilViscosityDeadCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumOilViscosityDeadCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilViscosityDeadCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumOilViscosityDeadCorrelation)result;
        }

        unsafe public pvtEnumOilViscositySaturatedCorrelation GetOilViscositySaturatedCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumOilViscositySaturatedCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilViscositySaturatedCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumOilViscositySaturatedCorrelation)result;
        }
        /// <summary>
        /// Same numeric cast as the getters above; the wrapper adds nothing beyond the conversion.
        /// </summary>
        unsafe public pvtEnumOilViscosityUnsaturatedCorrelation GetOilViscosityUnsaturatedCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumOilViscosityUnsaturatedCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilViscosityUnsaturatedCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumOilViscosityUnsaturatedCorrelation)result;
        }

        unsafe public pvtEnumOilCompressibilityUnsaturatedCorrelation GetOilCompressibilityUnsaturatedCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumOilCompressibilityUnsaturatedCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilCompressibilityUnsaturatedCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumOilCompressibilityUnsaturatedCorrelation)result;
        }

        unsafe public pvtEnumOilEnthalpyCorrelation GetOilEnthalpyCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumOilEnthalpyCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilEnthalpyCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumOilEnthalpyCorrelation)result;
        }

        unsafe public pvtEnumGasPcCorrelation GetGasPcCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumGasPcCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasPcCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumGasPcCorrelation)result;
        }

        unsafe public pvtEnumGasTcCorrelation GetGasTcCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumGasTcCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasTcCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumGasTcCorrelation)result;
        }

        /// <summary>
        /// The gas correlation getters follow the same pattern. A native value with no matching
        /// member still converts and comes back as an unnamed enum value rather than throwing.
        /// </summary>
        unsafe public pvtEnumGasZFactorCorrelation GetGasZFactorCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumGasZFactorCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasZFactorCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumGasZFactorCorrelation)result;
        }

        unsafe public pvtEnumGasViscosityCorrelation GetGasViscosityCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumGasViscosityCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasViscosityCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumGasViscosityCorrelation)result;
        }

        unsafe public pvtEnumGasEnthalpyCorrelation GetGasEnthalpyCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumGasEnthalpyCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasEnthalpyCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumGasEnthalpyCorrelation)result;
        }

        /// <summary>
        /// The water correlation getters below read their settings the same way.
        /// </summary>
        unsafe public pvtEnumWaterFVFGasFreeCorrelation GetWaterFVFGasFreeCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumWaterFVFGasFreeCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetWaterFVFGasFreeCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumWaterFVFGasFreeCorrelation)result;
        }

        unsafe public pvtEnumWaterViscosityCorrelation GetWaterViscosityCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumWaterViscosityCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetWaterViscosityCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumWaterViscosityCorrelation)result;
        }

        unsafe public pvtEnumWaterEnthalpyCorrelation GetWaterEnthalpyCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumWaterEnthalpyCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetWaterEnthalpyCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumWaterEnthalpyCorrelation)result;
        }

        unsafe public pvtEnumGasOilSurfaceTensionCorrelation GetGasOilSurfaceTensionCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumGasOilSurfaceTensionCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasOilSurfaceTensionCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumGasOilSurfaceTensionCorrelation)result;
        }

        unsafe public pvtEnumGasWaterSurfaceTensionCorrelation GetGasWaterSurfaceTensionCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumGasWaterSurfaceTensionCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasWaterSurfaceTensionCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumGasWaterSurfaceTensionCorrelation)result;
        }

        /// <summary>
        /// Last of the correlation getters. Like the others, it forwards without checks.
        /// </summary>
        unsafe public pvtEnumOilWaterInterfacialTensionCorrelation GetOilWaterInterfacialTensionCorrelation()
        {
            Velroren.PVTToolbox.Common.pvtEnumOilWaterInterfacialTensionCorrelation result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilWaterInterfacialTensionCorrelation();
            GC.KeepAlive(this);
            return (pvtEnumOilWaterInterfacialTensionCorrelation)result;
        }

        /// <summary>
        /// Casts the chosen correlation to the Common enum by numeric value and hands it to the
        /// native fluid. The wrapper does not check that the value names a defined member.
        /// </summary>
        unsafe public void SetOilFVFSaturatedCorrelation(pvtEnumOilFVFSaturatedCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetOilFVFSaturatedCorrelation((Velroren.PVTToolbox.Common.pvtEnumOilFVFSaturatedCorrelation)correlation);
            GC.KeepAlive(this);
        }

        unsafe public void SetOilFVFUnsaturatedCorrelation(pvtEnumOilFVFUnsaturatedCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetOilFVFUnsaturatedCorrelation((Velroren.PVTToolbox.Common.pvtEnumOilFVFUnsaturatedCorrelation)correlation);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Each correlation setter writes a single native setting and keeps no state of its own, so
        /// the wrapper imposes no order among these calls.
        /// </summary>
        unsafe public void SetOilBubblePointCorrelation(pvtEnumOilBubblePointCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetOilBubblePointCorrelation((Velroren.PVTToolbox.Common.pvtEnumOilBubblePointCorrelation)correlation);
            GC.KeepAlive(this);
        }

        unsafe public void SetGasOilRatioCorrelation(pvtEnumGasOilRatioCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetGasOilRatioCorrelation((Velroren.PVTToolbox.Common.pvtEnumGasOilRatioCorrelation)correlation);
            GC.KeepAlive(this);
        }

        unsafe public void SetOilViscosityDeadCorrelation(pvtEnumOilViscosityDeadCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetOilViscosityDeadCorrelation((Velroren.PVTToolbox.Common.pvtEnumOilViscosityDeadCorrelation)correlation);
            GC.KeepAlive(this);
        }

        unsafe public void SetOilViscositySaturatedCorrelation(pvtEnumOilViscositySaturatedCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetOilViscositySaturatedCorrelation((Velroren.PVTToolbox.Common.pvtEnumOilViscositySaturatedCorrelation)correlation);
            GC.KeepAlive(this);
        }
        unsafe public void SetOilViscosityUnsaturatedCorrelation(pvtEnumOilViscosityUnsaturatedCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetOilViscosityUnsaturatedCorrelation((Velroren.PVTToolbox.Common.pvtEnumOilViscosityUnsaturatedCorrelation)correlation);
            GC.KeepAlive(this);
        }

        unsafe public void SetOilCompressibilityUnsaturatedCorrelation(pvtEnumOilCompressibilityUnsaturatedCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetOilCompressibilityUnsaturatedCorrelation((Velroren.PVTToolbox.Common.pvtEnumOilCompressibilityUnsaturatedCorrelation)correlation);
            GC.KeepAlive(this);
        }

        unsafe public void SetOilEnthalpyCorrelation(pvtEnumOilEnthalpyCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetOilEnthalpyCorrelation((Velroren.PVTToolbox.Common.pvtEnumOilEnthalpyCorrelation)correlation);
            GC.KeepAlive(this);
        }

        unsafe public void SetGasPcCorrelation(pvtEnumGasPcCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetGasPcCorrelation((Velroren.PVTToolbox.Common.pvtEnumGasPcCorrelation)correlation);
            GC.KeepAlive(this);
        }

        unsafe public void SetGasTcCorrelation(pvtEnumGasTcCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetGasTcCorrelation((Velroren.PVTToolbox.Common.pvtEnumGasTcCorrelation)correlation);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The gas correlation setters cast and forward the same way as the oil ones above.
        /// </summary>
        unsafe public void SetGasZFactorCorrelation(pvtEnumGasZFactorCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetGasZFactorCorrelation((Velroren.PVTToolbox.Common.pvtEnumGasZFactorCorrelation)correlation);
            GC.KeepAlive(this);
        }

        unsafe public void SetGasViscosityCorrelation(pvtEnumGasViscosityCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetGasViscosityCorrelation((Velroren.PVTToolbox.Common.pvtEnumGasViscosityCorrelation)correlation);
            GC.KeepAlive(this);
        }

        unsafe public void SetGasEnthalpyCorrelation(pvtEnumGasEnthalpyCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetGasEnthalpyCorrelation((Velroren.PVTToolbox.Common.pvtEnumGasEnthalpyCorrelation)correlation);
            GC.KeepAlive(this);
        }

        unsafe public void SetWaterFVFGasFreeCorrelation(pvtEnumWaterFVFGasFreeCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetWaterFVFGasFreeCorrelation((Velroren.PVTToolbox.Common.pvtEnumWaterFVFGasFreeCorrelation)correlation);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Like the other water setters, it forwards the cast value with no wrapper-side checks.
        /// </summary>
        unsafe public void SetWaterViscosityCorrelation(pvtEnumWaterViscosityCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetWaterViscosityCorrelation((Velroren.PVTToolbox.Common.pvtEnumWaterViscosityCorrelation)correlation);
            GC.KeepAlive(this);
        }

        unsafe public void SetWaterEnthalpyCorrelation(pvtEnumWaterEnthalpyCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetWaterEnthalpyCorrelation((Velroren.PVTToolbox.Common.pvtEnumWaterEnthalpyCorrelation)correlation);
            GC.KeepAlive(this);
        }

        unsafe public void SetGasOilSurfaceTensionCorrelation(pvtEnumGasOilSurfaceTensionCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetGasOilSurfaceTensionCorrelation((Velroren.PVTToolbox.Common.pvtEnumGasOilSurfaceTensionCorrelation)correlation);
            GC.KeepAlive(this);
        }

        unsafe public void SetGasWaterSurfaceTensionCorrelation(pvtEnumGasWaterSurfaceTensionCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetGasWaterSurfaceTensionCorrelation((Velroren.PVTToolbox.Common.pvtEnumGasWaterSurfaceTensionCorrelation)correlation);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Last of the correlation setters; it uses the same cast-and-forward step.
        /// </summary>
        unsafe public void SetOilWaterInterfacialTensionCorrelation(pvtEnumOilWaterInterfacialTensionCorrelation correlation)
        {
            ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->SetOilWaterInterfacialTensionCorrelation((Velroren.PVTToolbox.Common.pvtEnumOilWaterInterfacialTensionCorrelation)correlation);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The tuning-point setters all route through SetTuningPoint with a property type naming
        /// the target property. Only the two oil FVF setters let the caller choose mode; the others
        /// pass 0. report is passed by ref, so SetTuningPoint can update the caller's ErrorReport
        /// and callers should inspect it after the call.
        /// </summary>
        public void SetOilFVFSaturatedTuningPoint(int mode, double pressure, double temperature, double value, ref ErrorReport report)
        {
            SetTuningPoint(pvtEnumPropertyType.pvtEnumPropertyType_OilFvfSaturated, mode, pressure, temperature, value, ref report);
        }

        /// <summary>
        /// Same as the saturated setter but for the unsaturated property type, and again with the
        /// caller's mode passed through.
        /// </summary>
        public void SetOilFVFUnsaturatedTuningPoint(int mode, double pressure, double temperature, double value, ref ErrorReport report)
        {
            SetTuningPoint(pvtEnumPropertyType.pvtEnumPropertyType_OilFvfUnsaturated, mode, pressure, temperature, value, ref report);
        }

        /// <summary>
        /// Takes no mode argument, so 0 is passed in its place. HasSolutionGasOilRatioTuningPoint
        /// is the matching check.
        /// </summary>
        public void SetSolutionGasOilRatioTuningPoint(double pressure, double temperature, double value, ref ErrorReport report)
        {
            SetTuningPoint(pvtEnumPropertyType.pvtEnumPropertyType_SolutionGasOilRatio, 0, pressure, temperature, value, ref report);
        }

        /// <summary>
        /// Despite the plural name, each call forwards a single pressure, temperature and value,
        /// like the other setters.
        /// </summary>
        public void SetOilViscosityDeadTuningPoints(double pressure, double temperature, double value, ref ErrorReport report)
        {
            SetTuningPoint(pvtEnumPropertyType.pvtEnumPropertyType_OilViscosityDead, 0, pressure, temperature, value, ref report);
        }

        public void SetOilViscositySaturatedTuningPoint(double pressure, double temperature, double value, ref ErrorReport report)
        {
            SetTuningPoint(pvtEnumPropertyType.pvtEnumPropertyType_OilViscositySaturated, 0, pressure, temperature, value, ref report);
        }

        public void SetOilViscosityUnsaturatedTuningPoint(double pressure, double temperature, double value, ref ErrorReport report)
        {
            SetTuningPoint(pvtEnumPropertyType.pvtEnumPropertyType_OilViscosityUnsaturated, 0, pressure, temperature, value, ref report);
        }


        /// <summary>
        /// The gas tuning setters use the same route, with mode 0 and the gas property types.
        /// </summary>
        public void SetGasZFactorTuningPoint(double pressure, double temperature, double value, ref ErrorReport report)
        {
            SetTuningPoint(pvtEnumPropertyType.pvtEnumPropertyType_GasZFactor, 0, pressure, temperature, value, ref report);
        }

        public void SetGasViscosityTuningPoint(double pressure, double temperature, double value, ref ErrorReport report)
        {
            SetTuningPoint(pvtEnumPropertyType.pvtEnumPropertyType_GasViscosity, 0, pressure, temperature, value, ref report);
        }

        /// <summary>
        /// Calibration state is held entirely by the native fluid; the wrapper only reports it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool IsFluidCalibrated()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->IsFluidCalibrated();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Tuning-point presence checks, each forwarded directly to the native method of the same
        /// name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasOilFVFSaturatedTuningPoint()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasOilFVFSaturatedTuningPoint();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasOilFVFUnsaturatedTuningPoint()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasOilFVFUnsaturatedTuningPoint();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Forwards to the native HasDeadOilViscosityCoefficientData, not to a method named for
        /// dead-oil tuning points. It therefore always returns the same result as
        /// HasDeadOilViscosityCoefficientData above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasOilViscosityDeadTuningPoints()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasDeadOilViscosityCoefficientData();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasOilViscositySaturatedTuningPoint()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasOilViscositySaturatedTuningPoint();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasOilViscosityUnsaturatedTuningPoint()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasOilViscosityUnsaturatedTuningPoint();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gas tuning-point checks, read straight from the native fluid like the oil ones.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasGasZFactorTuningPoint()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasGasZFactorTuningPoint();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasGasViscosityTuningPoint()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasGasViscosityTuningPoint();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Tuning factors are read from the native fluid whether or not a tuning point was set,
        /// because the wrapper does not check. Call the matching Has...TuningPoint method first
        /// when that matters.
        /// </summary>
        unsafe public double GetOilFVFSaturatedTuningFactor()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilFVFSaturatedTuningFactor();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetOilFVFUnsaturatedTuningFactor()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilFVFUnsaturatedTuningFactor();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetSolutionGasOilRatioTuningFactor()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetSolutionGasOilRatioTuningFactor();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetOilViscositySaturatedTuningFactor()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilViscositySaturatedTuningFactor();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetOilViscosityUnsaturatedTuningFactor()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilViscosityUnsaturatedTuningFactor();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetGasZFactorTuningFactor()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasZFactorTuningFactor();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetGasViscosityTuningFactor()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasViscosityTuningFactor();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// The presence check for this factor is HasOilViscosityDeadTuningPoints, which the getter
        /// does not consult.
        /// </summary>
        unsafe public double GetOilViscosityDeadTuningFactor()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilViscosityDeadTuningFactor();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// The offset getters mirror the factor getters one for one and are likewise read without
        /// checks.
        /// </summary>
        unsafe public double GetOilFVFSaturatedTuningOffset()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilFVFSaturatedTuningOffset();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetOilFVFUnsaturatedTuningOffset()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilFVFUnsaturatedTuningOffset();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetSolutionGasOilRatioTuningOffset()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetSolutionGasOilRatioTuningOffset();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetOilViscosityDeadTuningOffset()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilViscosityDeadTuningOffset();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetOilViscositySaturatedTuningOffset()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilViscositySaturatedTuningOffset();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetOilViscosityUnsaturatedTuningOffset()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilViscosityUnsaturatedTuningOffset();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gas offsets are forwarded the same way as the oil ones.
        /// </summary>
        unsafe public double GetGasZFactorTuningOffset()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasZFactorTuningOffset();
            GC.KeepAlive(this);
            return result;
        }

        unsafe public double GetGasViscosityTuningOffset()
        {
            double result;
            result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetGasViscosityTuningOffset();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// These flags are returned exactly as the native fluid reports them, marshalled as
        /// one-byte booleans. The wrapper assigns no meaning to them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool GetOilFVFSaturatedTuningPC()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilFVFSaturatedTuningPC();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool GetOilViscositySaturatedTuningPC()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilViscositySaturatedTuningPC();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool GetOilViscosityUnsaturatedTuningPC()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetOilViscosityUnsaturatedTuningPC();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Despite reading a tuning option, this is a plain getter that returns the native flag as
        /// a bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool GetFixedBubblePointGORTuningOption()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->GetFixedBubblePointGORTuningOption();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Forwarded directly, like the other presence checks.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasImpurities()
        {
            bool result = ((Velroren.PVTToolbox.Model.BlackOilFluid*)m_BlackOilFluid)->HasImpurities();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Pointer to the unmanaged block that the constructor allocates and this instance owns. It
        /// is non-null from a successful construction until ReleaseNativeFluid clears it, and most
        /// members dereference it without a null test.
        /// </summary>
        unsafe private Velroren.PVTToolbox.Model.BlackOilFluid* m_BlackOilFluid;

    }

}
