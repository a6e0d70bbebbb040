namespace Velroren.Production.Engineering.Model.StandardDomain.Units
{
    public class EngineUnitClass
    {
        public const int PCNONE = -1; // no units
        public const int PCPRES1 = 1; // reset every new well
        public const int PCPRES2 = 2; // reset every unit conversion
        public const int PCVBBL = 3; // bbls
        public const int PCVFT3 = 4; // ft3
        public const int PCGLR = 5; // scf/bbl
        public const int PCLGR = 6; // bbl/scf
        public const int PCTEMP1 = 7; // reset every new well
        public const int PCTEMP2 = 8; // reset every unit conversion
        public const int PCCP = 9; // J/g C
        public const int PCK = 10; // K
        public const int PCLINMM = 11; // mm
        public const int PCLFTM = 12; // ft
        public const int PCLFTKM = 13; // ft 1000's
        public const int PCU = 14; // cp
        public const int PCLBKG = 15; // lb/ft
        public const int PCDEN = 16; // ppg
        public const int PCHH = 17; // btu/lb
        public const int PCSS = 18;
        public const int Pcvrate = 19; // stb/day
        public const int PcvWELLPI = 20; // stb/day/psi
        public const int Pcerosk = 21; // ft/s
        public const int Pcpower = 22; // kw
        public const int Pcduty = 23; // btu/hr
        public const int Pcmass = 24; // lb/hr
        public const int Pcpgrad = 25; // psi/ft
        public const int PCBPC = 26; // stb/d/psi^2n
        public const int PHCBPC = 27; // mmscfd/psi^2n
        public const int PcvDWELLPI = 28; // stb/d/psi/ft
        public const int Pcvjonesa = 29; // (psi.d/stb)/ft
        public const int Pcvjonesb = 30; // (psi.d/stb)^2/ft
        public const int Pvelocity = 31; // ft/s
        public const int Pchoked = 32; // in
        public const int Pviscosity = 33; // cp    CHANGED TO CONST FROM PVISCOSITY
        public const int Pshotsdens = 34; // spf
        public const int Ppermbilty = 35; // md
        public const int Pgaspi = 36; // mscfd/psi
        public const int Pliqpi = 37; // stb/d/psi
        public const int Pmassipi = 38; // lb/h/psi
        public const int Pmasscpi = 39; // kg/s/bar
        public const int Pgasdpi = 40; // mscfd/psi/ft
        public const int Pliqdpi = 41; // stb/d/psi/ft
        public const int Pmassidpi = 42; // lb/h/psi/ft
        public const int Pmasscdpi = 43; //  kg/s/bar/km
        public const int Pcompressy = 44; // 1/bar
        public const int Pjonesga = 45; // mscfd/psi
        public const int Pjonesgb = 46; // mscfd/psi/m3/hr
        public const int Pjonesla = 47; // stb/d/psi
        public const int Pjoneslb = 48; // stb/d/psi/m3/hr
        public const int Pstension = 49; //mN/m
        public const int Pliqvolume = 50; //stb
        public const int Pgasvolume = 51; //scf

        public const int PCMotorSpeed = 52;
        public const int Pcagf = 53; // oil/gas factor
        public const int Pchead = 54; // m
        public const int Ppercent = 55; // %
        public const int Pfraction = 56; // fraction (1.0)
        public const int Pcdeltap = 57; // psi

        public const int Pcangle = 58; // degrees
        public const int Pctime = 59; // s

        public const int Pcsandrate = 60; // ton/day

        public const int Pcerosrate = 61; // mm/yr

        public const int Pcarea = 62; // sq.in

        public const int Pcrlrate = 63; // bbl/day
        public const int Pcrgrate = 64; // mscf/day
        public const int Pcfgrate = 65; // mscf/day
        public const int Pcflrate = 66; // bbl/day

        public const int PCdeltat = 67; // delta C or F in English

        public const int PCpowerperlength = 68; // kW/km or HP/ft in English

        public const int Pcsarea = 69; // sq.mm   Added as part of DBDef Improvements

        public const int Pcjt = 70; // ps.ft3/bbl in English

        public const int PCTORQUE = 71;

        public const int PCTGRAD = 72;
 
        public const int PCVOLPERMOLE = 73; //cu.m/kmol m3/mol  

        public const int PCFrequency = 74;  //Hz

        public const int PCVBBLperlength = 75;
        public const int PCVFT3perlength = 76;
        public const int PCLBKGperlength = 77;

        public const int PCHHM = 78;   //Added to match PR, classUnitH which is missing from alternate substition DBDef

        public const int PCSSM = 79;   //Added to match PR, classUnitH which is missing from alternate substition DBDef

        public const int PCCPM = 80;   //Added to match PR, classUnitH which is missing from alternate substition DBDef 

        public const int PCInvTemp = 81; // 1/K

        public const int PCPRES = 102;
        public const int PCTEMP = 708;
    }
}
