namespace ESRI.ArcGIS.PE
{
  /// <overview>
  ///  <para>Angle unit factors that can be used in addition to PeAngleUnit units.</para>
  /// </overview>
  public class PeAngunitFactor
  {
    /// <summary>Arcminute unit (1/60th degree)</summary>
    public const double PE_U_ARCMINUTE_FACTOR = 0.0002908882086657216; // PE_U_DEGREE_FACTOR / 60.
    /// <summary>Arcsecond unit (1/3600th degree)</summary>
    public const double PE_U_ARCSECOND_FACTOR = 4.84813681109536E-06;	// PE_U_DEGREE_FACTOR / 3600.
    /// <summary>Degree unit (PI / 180.0)</summary>
    public const double PE_U_DEGREE_FACTOR = 0.017453292519943295; // PI / 180.
    /// <summary>Gon unit (Grad centesimal) </summary>
    public const double PE_U_GON_FACTOR = 0.015707963267948967; // 0.9 * PI / 180.
    /// <summary>Mil unit (6400 per circle) </summary>
    public const double PE_U_MIL_6400_FACTOR = 0.0009817477042468104; // PI / 3200.
    /// <summary>Microradian unit (1 microradian)</summary>
    public const double PE_U_MICRORADIAN_FACTOR = 1e-06;
    /// <summary>Radian unit</summary>
    public const double PE_U_RADIAN_FACTOR = 1.0;
    /// <summary>Grad unit (grads)</summary>
    public const double PE_U_GRAD_FACTOR = 0.015707963267948967; // 0.9 * PI / 180.
    /// <summary>Centesimal minute unit </summary>
    public const double PE_U_MINUTE_CENTESIMAL_FACTOR = 0.00015707963267948965; // PI / 20 000.
    /// <summary>Centesimal second unit </summary>
    public const double PE_U_SECOND_CENTESIMAL_FACTOR = 1.5707963267948967E-06; // PI / 2 000 000.
    /// <summary>Milliarcsecond unit (1/3600 000th)</summary>
    public const double PE_U_MILLIARCSECOND_FACTOR = 4.84813681109536E-09; // PE_U_DEGREE_FACTOR / 3600000.
  }

}
