/*
 * Holds integer constants that name prime meridians as public const int fields; the compiler
 * copies each value into calling code, so a changed value reaches callers only after they are
 * rebuilt.
 */
using System.Security.Permissions;

namespace ESRI.ArcGIS.PE
{
   public class PePrimemDefs
   {
      public const int PE_PM_GREENWICH = 8901;
      public const int PE_PM_LISBON = 8902;
      public const int PE_PM_PARIS = 8903;
      public const int PE_PM_BOGOTA = 8904;
      public const int PE_PM_MADRID = 8905;
      public const int PE_PM_ROME = 8906;
      public const int PE_PM_BERN = 8907;
      public const int PE_PM_JAKARTA = 8908;
      public const int PE_PM_FERRO = 8909;
      public const int PE_PM_BRUSSELS = 8910;
      public const int PE_PM_STOCKHOLM = 8911;
      public const int PE_PM_ATHENS = 8912;
      public const int PE_PM_OSLO = 8913;
      public const int PE_PM_PARIS_RGS = 8914;
      public const int PE_PM_REFERENCE = 108900;
   
   }
}
