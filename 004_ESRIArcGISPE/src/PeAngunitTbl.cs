/*
 * Maps each angular unit code to a name and the factor that turns one of that unit into radians,
 * so Radian is 1.
 */
using ESRI.ArcGIS.PE;

namespace ESRI.ArcGIS.PE {

    /**
     * List of angular units supported by the GIS
     */
    internal class PeAngunitTbl {
        /// <summary>
        /// Degree's factor is pi/180, so 90 degrees times 0.017453292519943295 gives about 1.5708
        /// radians. Gon and Grad share one factor under two codes.
        /// </summary>
        static internal PeUnitTblEntry[] list = new PeUnitTblEntry[]
        { new PeUnitTblEntry(PeUnit.UNIT_ANG_ARC_MINUTE,"Arcminute",0.0002908882086657216),
          new PeUnitTblEntry(PeUnit.UNIT_ANG_ARC_SECOND,"Arcsecond",0.00000484813681109536),
          new PeUnitTblEntry(PeUnit.UNIT_ANG_DEGREE,"Degree",0.017453292519943295),
          new PeUnitTblEntry(PeUnit.UNIT_ANG_GON,"Gon",0.015707963267948967),
          new PeUnitTblEntry(PeUnit.UNIT_ANG_Grad,"Grad",0.015707963267948967),
          new PeUnitTblEntry(PeUnit.UNIT_ANG_MICRORADIAN,"Microradian",0.000001),
          new PeUnitTblEntry(PeUnit.UNIT_ANG_MIL_6400,"Mil_6400",0.0009817477042468104),
          new PeUnitTblEntry(PeUnit.UNIT_ANG_MILLIARC_SECOND,"Milliarcsecond",0.00000000484813681109536),
          new PeUnitTblEntry(PeUnit.UNIT_ANG_CENTESIMAL_MINUTE,"Minute_Centesimal",0.00015707963267948965),
          new PeUnitTblEntry(PeUnit.UNIT_ANG_RADIAN,"Radian",1),
          new PeUnitTblEntry(PeUnit.UNIT_ANG_CENTESIMAL_SECOND,"Second_Centesimal",0.0000015707963267948967)
        };
    }
}
