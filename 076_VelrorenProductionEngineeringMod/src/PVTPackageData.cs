#region

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
  /// Holds the available and default options of a fluid package.
  /// </summary>
  public class PVTPackageData
  {
    private FluidPackageType _pvtPackage;

    // Available lists
    private readonly List<EoS> _availableEoS;
    private readonly List<ViscosityMethod> _availableViscosityMethods;
    private readonly List<BICsCorrelationType> _availableBICsCorrelations;
    private readonly List<VolShiftPropMethod> _availableVolumeShiftCorrelations;
    private readonly List<CritPropMethod> _availableCriticalPropertyCorrelations;
    private readonly List<ThermalCoefficientsMethod> _availableThermalCoefficientCorrelations;
    private readonly List<AcentricPropMethod> _availableAcfCorrelations;

    // Defaults
    private EoS _defaultEoS;
    private ViscosityMethod _defaultViscosityMethod;
    private BICsCorrelationType _defaultBicsCorrelation;
    private CritPropMethod _defaultCriticalPropertyCorrelation;
    private ThermalCoefficientsMethod _defaultThermalCoefficientCorrelation;
    private AcentricPropMethod _defaultAcfCorrelation;
    private VolShiftPropMethod _defaultVolumeShiftCorrelation;

    /// <summary>
    /// Initializes a new instance of the <see cref="PVTPackageData"/> class.
    /// </summary>
    /// <param name="packageType">Type of the package.</param>
    public PVTPackageData(FluidPackageType packageType)
    {
      PVTPackage = packageType;
      _availableAcfCorrelations = new List<AcentricPropMethod>();
      _availableBICsCorrelations = new List<BICsCorrelationType>();
      _availableCriticalPropertyCorrelations = new List<CritPropMethod>();
      _availableEoS = new List<EoS>();
      _availableThermalCoefficientCorrelations = new List<ThermalCoefficientsMethod>();
      _availableViscosityMethods = new List<ViscosityMethod>();
      _availableVolumeShiftCorrelations = new List<VolShiftPropMethod>();
    }

    /// <summary>
    /// Gets or sets the type of the PVT package.
    /// </summary>
    /// <value>
    /// The type of the PVT package.
    /// </value>
    public FluidPackageType PVTPackage
    {
      get { return _pvtPackage; }
      set { _pvtPackage = value; }
    }

    #region Available Fluid Package Options Lists

    /// <summary>
    /// Gets the available eos.
    /// </summary>
    /// <value>
    /// The available eos.
    /// </value>
    public List<EoS> AvailableEoS
    {
      get { return _availableEoS; }
    }

    /// <summary>
    /// Gets the available viscosity methods.
    /// </summary>
    /// <value>
    /// The available viscosity methods.
    /// </value>
    public List<ViscosityMethod> AvailableViscosityMethods
    {
      get { return _availableViscosityMethods; }
    }

    /// <summary>
    /// Gets the available bi cs correlations.
    /// </summary>
    /// <value>
    /// The available bi cs correlations.
    /// </value>
    public List<BICsCorrelationType> AvailableBICsCorrelations
    {
      get { return _availableBICsCorrelations; }
    }

    /// <summary>
    /// Gets the available volume shift correlations.
    /// </summary>
    /// <value>
    /// The available volume shift correlations.
    /// </value>
    public List<VolShiftPropMethod> AvailableVolumeShiftCorrelations
    {
      get { return _availableVolumeShiftCorrelations; }
    }

    /// <summary>
    /// Gets the available critical property correlations.
    /// </summary>
    /// <value>
    /// The available critical property correlations.
    /// </value>
    public List<CritPropMethod> AvailableCriticalPropertyCorrelations
    {
      get { return _availableCriticalPropertyCorrelations; }
    }

    /// <summary>
    /// Gets the available thermal coefficient correlations.
    /// </summary>
    /// <value>
    /// The available thermal coefficient correlations.
    /// </value>
    public List<ThermalCoefficientsMethod> AvailableThermalCoefficientCorrelations
    {
      get { return _availableThermalCoefficientCorrelations; }
    }

    /// <summary>
    /// Gets the available ACF correlations.
    /// </summary>
    /// <value>
    /// The available ACF correlations.
    /// </value>
    public List<AcentricPropMethod> AvailableAcfCorrelations
    {
      get { return _availableAcfCorrelations; }
    }

    #endregion

    #region Default Fluid Package Options

    /// <summary>
    /// Gets or sets the default EoS.
    /// </summary>
    /// <value>
    /// The default EoS.
    /// </value>
    public EoS DefaultEoS
    {
      get { return _defaultEoS; }
      set { _defaultEoS = value; }
    }

    /// <summary>
    /// Gets or sets the default viscosity method.
    /// </summary>
    /// <value>
    /// The default viscosity method.
    /// </value>
    public ViscosityMethod DefaultViscosityMethod
    {
      get { return _defaultViscosityMethod; }
      set { _defaultViscosityMethod = value; }
    }

    /// <summary>
    /// Gets or sets the default BICs correlation.
    /// </summary>
    /// <value>
    /// The default BICs correlation.
    /// </value>
    public BICsCorrelationType DefaultBICsCorrelation
    {
      get { return _defaultBicsCorrelation; }
      set { _defaultBicsCorrelation = value; }
    }

    /// <summary>
    /// Gets or sets the default critical property correlation.
    /// </summary>
    /// <value>
    /// The default critical property correlation.
    /// </value>
    public CritPropMethod DefaultCriticalPropertyCorrelation
    {
      get { return _defaultCriticalPropertyCorrelation; }
      set { _defaultCriticalPropertyCorrelation = value; }
    }

    /// <summary>
    /// Gets or sets the default thermal coefficient correlation.
    /// </summary>
    /// <value>
    /// The default thermal coefficient correlation.
    /// </value>
    public ThermalCoefficientsMethod DefaultThermalCoefficientCorrelation
    {
      get { return _defaultThermalCoefficientCorrelation; }
      set { _defaultThermalCoefficientCorrelation = value; }
    }

    /// <summary>
    /// Gets or sets the default acf correlation.
    /// </summary>
    /// <value>
    /// The default acf correlation.
    /// </value>
    public AcentricPropMethod DefaultAcfCorrelation
    {
      get { return _defaultAcfCorrelation; }
      set { _defaultAcfCorrelation = value; }
    }

    /// <summary>
    /// Gets or sets the default volume shift correlation.
    /// </summary>
    /// <value>
    /// The default volume shift correlation.
    /// </value>
    public VolShiftPropMethod DefaultVolumeShiftCorrelation
    {
      get { return _defaultVolumeShiftCorrelation; }
      set { _defaultVolumeShiftCorrelation = value; }
    }

    #endregion

    /// <summary>
    /// Determines whether [is correlation available] [the specified correlation].
    /// </summary>
    /// <typeparam name="T">Enum type </typeparam>
    /// <param name="correlation">The correlation.</param>
    /// <returns>Returns whether the provided correlation is available</returns>
    public bool IsCorrelationAvailable<T>(T correlation) where T : struct, IConvertible
    {
      var enumNames = Enum.GetNames(typeof(T)).ToList();

      return enumNames.Contains(EnumHelper.EnumMemberValue(correlation as Enum));
    }
  }
}
