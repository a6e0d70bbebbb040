/*
 * Holds the built-in table of angular units. Each row gives a code, a key name, singular and
 * plural display names, an abbreviation and a conversion factor, and getList hands out the shared
 * static array itself.
 */
namespace ESRI.ArcGIS.PE.DB.Builtin
{
    internal class PeDBbuiltinAngunitDat
    {
        /// <summary>
        /// Rows ascend by code. The Radian row has factor 1, so each factor is radians per unit;
        /// for example, Degree's 0.0174532925199433 is π/180.
        /// </summary>
        static PeDBbuiltinAngunit[] list = new PeDBbuiltinAngunit[] {
		new PeDBbuiltinAngunit(1031,"Milliarcsecond", "Milliarcsecond" , "Milliarcseconds" ,"msec" , 4.84813681109536E-09),
		new PeDBbuiltinAngunit(9101,"Radian", "Radian" , "Radians" ,"rad" , 1E+00),
		new PeDBbuiltinAngunit(9102,"Degree", "Degree" , "Degrees" ,"deg" , 0.0174532925199433),
		new PeDBbuiltinAngunit(9103,"Arcminute", "Arcminute" , "Arcminutes" ,"min" , 0.0002908882086657216),
		new PeDBbuiltinAngunit(9104,"Arcsecond", "Arcsecond" , "Arcseconds" ,"sec" , 4.84813681109536E-06),
		new PeDBbuiltinAngunit(9105,"Grad", "Grad" , "Grads" ,"gr" , 0.01570796326794897),
		new PeDBbuiltinAngunit(9106,"Gon", "Gon" , "Gons" ,"g" , 0.01570796326794897),
		new PeDBbuiltinAngunit(9109,"Microradian", "Microradian" , "Microradians" ,"urad" , 1E-06),
		new PeDBbuiltinAngunit(9112,"Minute_Centesimal", "Centesimal Minute" , "Centesimal Minutes" ,"c" , 0.0001570796326794897),
		new PeDBbuiltinAngunit(9113,"Second_Centesimal", "Centesimal Second" , "Centesimal Seconds" ,"cc" , 1.570796326794897E-06),
		new PeDBbuiltinAngunit(9114,"Mil_6400", "Mil 6400" , "Mils 6400" ,"mil6400" , 0.0009817477042468104)
		};

        /// <summary>
        /// Callers receive the same array rather than a copy, so a change made through it is seen
        /// by every later reader.
        /// </summary>
        internal static PeDBbuiltinAngunit[] getList()
        {
            return list;
        }
    }

}
