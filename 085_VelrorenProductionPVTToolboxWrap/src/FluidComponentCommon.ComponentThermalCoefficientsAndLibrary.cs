using System;
using NativeComponent = Velroren.PVTToolbox.Model.FluidComponent;

namespace Velroren.Production.PVTToolboxWrapper
{
  public partial class FluidComponent
  {
    /// <summary>
    /// A user component of the given name, with no property values. An empty name throws
    /// EmptyComponentNameException.
    /// </summary>
    public unsafe FluidComponent(string name)
    {
        NativeComponent* memory = (NativeComponent*)Module1.@new(8ul);
        bool constructed = false;
        try
        {
            m_pvtToolboxFluidComponent = memory != null ? Module1.ConstructFluidComponent(memory, name) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(memory, 8ul);
            }
        }
        GC.KeepAlive(this);
    }

    public unsafe string Name
    {
        get
        {
            string name = Module1.GetComponentName(m_pvtToolboxFluidComponent);
            GC.KeepAlive(this);
            return name;
        }
    }

    public unsafe pvtEnumHCForm HydrocarbonForm
    {
        get
        {
            int form = Module1.GetHydrocarbonForm(m_pvtToolboxFluidComponent);
            GC.KeepAlive(this);
            return (pvtEnumHCForm)form;
        }
        set
        {
            Module1.SetHydrocarbonForm(m_pvtToolboxFluidComponent, (int)value);
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// The property values: setting one makes the caller its source (see the Source
    /// properties). A value never set reads NaN.
    /// </summary>
    public double MolecularWeight
    {
        get { return GetProperty("MolecularWeight"); }
        set { SetProperty("MolecularWeight", "MolecularWeight", value); }
    }

    public double Tcrit
    {
        get { return GetProperty("Tcrit"); }
        set { SetProperty("Tcrit", "Tcrit", value); }
    }

    public double Tboil
    {
        get { return GetProperty("Tboil"); }
        set { SetProperty("Tboil", "Tboil", value); }
    }

    public double Tmelt
    {
        get { return GetProperty("Tmelt"); }
        set { SetProperty("Tmelt", "Tmelt", value); }
    }

    public double Pcrit
    {
        get { return GetProperty("Pcrit"); }
        set { SetProperty("Pcrit", "Pcrit", value); }
    }

    public double Vcrit
    {
        get { return GetProperty("Vcrit"); }
        set { SetProperty("Vcrit", "Vcrit", value); }
    }

    public double Zcrit
    {
        get { return GetProperty("Zcrit"); }
        set { SetProperty("Zcrit", "Zcrit", value); }
    }

    public double VcritViscosity
    {
        get { return GetProperty("VcritViscosity"); }
        set { SetProperty("VcritViscosity", "VcritViscosity", value); }
    }

    public double Acf
    {
        get { return GetProperty("Acf"); }
        set { SetProperty("Acf", "Acf", value); }
    }

    public double Parachor
    {
        get { return GetProperty("Parachor"); }
        set { SetProperty("Parachor", "Parachor", value); }
    }

    public double OmegaA
    {
        get { return GetProperty("OmegaA"); }
        set { SetProperty("OmegaA", "OmegaA", value); }
    }

    public double OmegaB
    {
        get { return GetProperty("OmegaB"); }
        set { SetProperty("OmegaB", "OmegaB", value); }
    }

    public double ReferenceDensity
    {
        get { return GetProperty("ReferenceDensity"); }
        set { SetProperty("ReferenceDensity", "ReferenceDensity", value); }
    }

    public double ReferenceTemperature
    {
        get { return GetProperty("ReferenceTemperature"); }
        set { SetProperty("ReferenceTemperature", "ReferenceDensity", value); }
    }

    public double EoSVolumeShift
    {
        get { return GetProperty("EoSVolumeShift"); }
        set { SetProperty("EoSVolumeShift", "EoSVolumeShift", value); }
    }

    public double SpecificGravity
    {
        get { return GetProperty("SpecificGravity"); }
        set { SetProperty("SpecificGravity", "SpecificGravity", value); }
    }

    public double WatsonKFactor
    {
        get { return GetProperty("WatsonKFactor"); }
        set { SetProperty("WatsonKFactor", "WatsonKFactor", value); }
    }

    public double HeatVapourisation
    {
        get { return GetProperty("HeatVapourisation"); }
        set { SetProperty("HeatVapourisation", "HeatVapourisation", value); }
    }

    public double CalorificValue
    {
        get { return GetProperty("CalorificValue"); }
        set { SetProperty("CalorificValue", "CalorificValue", value); }
    }

    public double ThermExpCoeff
    {
        get { return GetProperty("ThermExpCoeff"); }
        set { SetProperty("ThermExpCoeff", "ThermExpCoeff", value); }
    }

    /// <summary>The seven thermal coefficients, read and written through to this component.</summary>
    public ThermalCoefficients ThermalCoeffs
    {
        get { return new ThermalCoefficients(this); }
    }

    /// <summary>Makes a library component a user component.</summary>
    public unsafe void ConvertToUserComponent()
    {
        Module1.ConvertToUserComponent(m_pvtToolboxFluidComponent);
        GC.KeepAlive(this);
    }

    private unsafe double GetProperty(string property)
    {
        double value = Module1.GetComponentProperty(m_pvtToolboxFluidComponent, property);
        GC.KeepAlive(this);
        return value;
    }

    private unsafe void SetProperty(string property, string source, double value)
    {
        Module1.SetComponentProperty(m_pvtToolboxFluidComponent, property, source, value);
        GC.KeepAlive(this);
    }

    public partial class ThermalCoefficients
    {
        private readonly FluidComponent m_component;

        internal ThermalCoefficients(FluidComponent component)
            : this()
        {
            m_component = component;
            for (int i = 0; i < 7; i++)
            {
                Coefficient(i) = Get(i);
            }
        }

        /// <summary>
        /// The coefficients by their short names; those of a component's ThermalCoeffs write
        /// through to the component.
        /// </summary>
        public double c0 { get { return Get(0); } set { Set(0, value); } }
        public double c1 { get { return Get(1); } set { Set(1, value); } }
        public double c2 { get { return Get(2); } set { Set(2, value); } }
        public double c3 { get { return Get(3); } set { Set(3, value); } }
        public double c4 { get { return Get(4); } set { Set(4, value); } }
        public double c5 { get { return Get(5); } set { Set(5, value); } }
        public double c6 { get { return Get(6); } set { Set(6, value); } }

        private double Get(int index)
        {
            return m_component != null ? m_component.GetProperty("ThermalCoefficient" + index) : Coefficient(index);
        }

        private void Set(int index, double value)
        {
            Coefficient(index) = value;
            if (m_component != null)
            {
                m_component.SetProperty("ThermalCoefficient" + index, "ThermalCoefficients", value);
            }
        }

        private ref double Coefficient(int index)
        {
            switch (index)
            {
                case 0: return ref Coefficient0;
                case 1: return ref Coefficient1;
                case 2: return ref Coefficient2;
                case 3: return ref Coefficient3;
                case 4: return ref Coefficient4;
                case 5: return ref Coefficient5;
                default: return ref Coefficient6;
            }
        }
    }
  }

  public partial class ComponentLibrary
  {
    /// <summary>
    /// The component library of a flash package, read by the native toolbox; a library that
    /// can't be read throws ComponentLibraryDoesNotExistException.
    /// </summary>
    public unsafe ComponentLibrary(pvtEnumFlash flashPackage)
    {
        Velroren.PVTToolbox.Model.ComponentLibrary* memory = (Velroren.PVTToolbox.Model.ComponentLibrary*)Module1.@new(8ul);
        bool constructed = false;
        try
        {
            m_pvtToolboxComponentLibrary = memory != null ? Module1.ConstructComponentLibrary(memory, (int)flashPackage) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(memory, 8ul);
            }
        }
        GC.KeepAlive(this);
    }

    public unsafe bool HasComponent(string name)
    {
        bool has = Module1.HasComponent(m_pvtToolboxComponentLibrary, name);
        GC.KeepAlive(this);
        return has;
    }
  }
}
