/*
 * Factory record for a geographic coordinate system: a header plus the macro codes of its datum,
 * prime meridian and angular unit, all starting at 0. clone copies the header through its own
 * clone and the three codes by value.
 */
namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Summary description for PeFactoryObjGeogcs.
    /// </summary>
    public class PeFactoryObjGeogcs : PeFactoryObj
    {
        public int mMacroDatum;
        public int mMacroPrimem;
        public int mMacroAngunit;

        public PeFactoryObjGeogcs() {
            mHdr = new PeHeader(PeFactoryType.GEOGCS);
            mMacroDatum = 0;
            mMacroPrimem = 0;
            mMacroAngunit = 0;
        }

        public override PeFactoryObj clone() {
            PeFactoryObjGeogcs fob = new PeFactoryObjGeogcs();
            fob.mHdr = mHdr.clone();
            fob.mMacroDatum = mMacroDatum;
            fob.mMacroPrimem = mMacroPrimem;
            fob.mMacroAngunit = mMacroAngunit;
            return fob;
        }
    }
}
