/*
 * Holds one spheroid table row: an integer code, a name, and two doubles stored as axis and flat,
 * all set once by the constructor.
 */
namespace ESRI.ArcGIS.PE 
{
/*============================================================================*/
internal class PeSpheroidTblEntry
{
        internal int    code;
        internal string name;
        internal double axis;
        internal double flat;
        
    internal PeSpheroidTblEntry(int c, string s, double a, double f)
    {
            code    = c;
            name     = s;
            axis    = a;
            flat    = f;
    }
}
}
