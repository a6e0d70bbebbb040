namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="fman_stream_type", Namespace="http://schemas.datacontract.org/2004/07/PipesimCSLink")]
    public class fman_stream_type : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private uint checksumField;
        
        private char[] end_markField;
        
        private int fl_checksumField;
        
        private double ienthField;
        
        private int ihandleField;
        
        private char[] imbaltypeField;
        
        private double ipresField;
        
        private double irateField;
        
        private char[] irtypeField;
        
        private double itempField;
        
        private bool negative_pressureField;
        
        private double oenthField;
        
        private int illegal_ohandleField;
        
        private char[] ombaltypeField;
        
        private double opresField;
        
        private double orateField;
        
        private char[] ortypeField;
        
        private double otempField;
        
        private char ppchoiceField;
        
        private int ppmethodField;
        
        private double pt_liq_inv_wcutField;
        
        private int ptcompflagsField;
        
        private double ptcpcvField;
        
        private double ptcpgField;
        
        private double ptcplField;
        
        private double ptcpmField;
        
        private double ptcpoField;
        
        private double ptcpwField;
        
        private double ptdaveField;
        
        private int ptdenseField;
        
        private double ptdgField;

        private double ptdlField;

        private double ptdnsField;

        private double ptdoField;

        private double ptdwField;

        private double ptenthField;

        private double ptentrField;

        private double pterosvField;

        private double ptfrnlField;

        private double ptfrnolField;

        private double ptfrnwlField;

        private double ptfvfgField;

        private double ptfvflField;

        private double ptfvfoField;

        private double ptfvfrField;

        private double ptfvfwField;

        private double ptgaszField;

        private double ptgmwtField;

        private double ptgsgField;

        private int ptiermField;
        
        private int[] ptiertField;

        private double ptjtcoefField;

        private double ptkgasField;

        private double ptkliqField;

        private double ptkmixField;

        private double ptkoilField;

        private double ptkwtrField;

        private double ptmbPField;

        private double ptmbTField;

        private double ptmflField;

        private double ptoil_coField;

        private double ptpbubField;

        private double ptrslField;

        private double ptrsl_cField;

        private double ptrsoField;

        private double ptrso_cField;

        private double ptrswField;

        private double ptrsw_cField;

        private double ptstnlField;

        private double ptstnoField;

        private double ptstnwField;

        private double ptstnwoField;

        private double ptvgas_scfd6Field;

        private double ptvgas_cfdField;

        private double ptvgas_scfd6_spgeField;

        private double ptvisgField;

        private double ptvislField;

        private double ptvislvrField;

        private double ptvismField;

        private double ptvisoField;

        private double ptviso_dField;

        private double ptviso_lField;

        private double ptviswField;

        private double ptvliq_bbldField;

        private double ptvoil_bbldField;

        private double ptvsonicField;

        private double ptvtot_cfdField;

        private double ptvwat_bbldField;

        private double ptwcutField;

        private double ptwgasField;

        private double ptwliqField;

        private double ptwoilField;

        private double ptwtotField;

        private double ptwwtrField;

        private int st_checksumField;

        private double stdgField;

        private double stdlField;

        private double stdnsField;

        private double stdoField;

        private double stdwField;

        private double stfrnlField;

        private double stfrnolField;

        private double stfrnwlField;

        private double stgasField;

        private double stglrField;

        private double stgmwtField;

        private double stgorField;

        private double stgsgField;

        private double stgwrField;

        private double stlgrField;

        private double stliqField;

        private double stlsgField;

        private double stmfgField;

        private double stmfolField;

        private double stmfotField;

        private double stmfwlField;

        private double stmfwtField;

        private double stmwtField;

        private double stogrField;

        private double stoilField;

        private double stosgField;

        private double stpedField;

        private int stpewfField;

        private double sttedField;

        private double stwcutField;

        private double stwgasField;

        private double stwgrField;

        private double stwoilField;

        private double stwsgField;

        private double stwtotField;

        private double stwtrField;

        private double stwwatField;

        private char thchoiceField;

        private int thmethodField;

        private int versionField;

        private double xstmvolField;

        private double zenthField;

        private int illegal_zhandleField;

        private char[] zmbaltypeField;

        private double zpresField;

        private double zrateField;

        private char[] zrtypeField;

        private double ztempField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint checksum {
            get {
                return this.checksumField;
            }
            set {
                this.checksumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char[] end_mark {
            get {
                return this.end_markField;
            }
            set {
                this.end_markField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int fl_checksum {
            get {
                return this.fl_checksumField;
            }
            set {
                this.fl_checksumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ienth {
            get {
                return this.ienthField;
            }
            set {
                this.ienthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ihandle {
            get {
                return this.ihandleField;
            }
            set {
                this.ihandleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char[] imbaltype {
            get {
                return this.imbaltypeField;
            }
            set {
                this.imbaltypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ipres {
            get {
                return this.ipresField;
            }
            set {
                this.ipresField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double irate {
            get {
                return this.irateField;
            }
            set {
                this.irateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char[] irtype {
            get {
                return this.irtypeField;
            }
            set {
                this.irtypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double itemp {
            get {
                return this.itempField;
            }
            set {
                this.itempField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool negative_pressure {
            get {
                return this.negative_pressureField;
            }
            set {
                this.negative_pressureField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double oenth {
            get {
                return this.oenthField;
            }
            set {
                this.oenthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int illegal_ohandle {
            get {
                return this.illegal_ohandleField;
            }
            set {
                this.illegal_ohandleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char[] ombaltype {
            get {
                return this.ombaltypeField;
            }
            set {
                this.ombaltypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double opres {
            get {
                return this.opresField;
            }
            set {
                this.opresField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double orate {
            get {
                return this.orateField;
            }
            set {
                this.orateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char[] ortype {
            get {
                return this.ortypeField;
            }
            set {
                this.ortypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double otemp {
            get {
                return this.otempField;
            }
            set {
                this.otempField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char ppchoice {
            get {
                return this.ppchoiceField;
            }
            set {
                this.ppchoiceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ppmethod {
            get {
                return this.ppmethodField;
            }
            set {
                this.ppmethodField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double pt_liq_inv_wcut {
            get {
                return this.pt_liq_inv_wcutField;
            }
            set {
                this.pt_liq_inv_wcutField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ptcompflags {
            get {
                return this.ptcompflagsField;
            }
            set {
                this.ptcompflagsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptcpcv {
            get {
                return this.ptcpcvField;
            }
            set {
                this.ptcpcvField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptcpg {
            get {
                return this.ptcpgField;
            }
            set {
                this.ptcpgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptcpl {
            get {
                return this.ptcplField;
            }
            set {
                this.ptcplField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptcpm {
            get {
                return this.ptcpmField;
            }
            set {
                this.ptcpmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptcpo {
            get {
                return this.ptcpoField;
            }
            set {
                this.ptcpoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptcpw {
            get {
                return this.ptcpwField;
            }
            set {
                this.ptcpwField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptdave {
            get {
                return this.ptdaveField;
            }
            set {
                this.ptdaveField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ptdense {
            get {
                return this.ptdenseField;
            }
            set {
                this.ptdenseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptdg {
            get {
                return this.ptdgField;
            }
            set {
                this.ptdgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptdl {
            get {
                return this.ptdlField;
            }
            set {
                this.ptdlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptdns {
            get {
                return this.ptdnsField;
            }
            set {
                this.ptdnsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptdo {
            get {
                return this.ptdoField;
            }
            set {
                this.ptdoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptdw {
            get {
                return this.ptdwField;
            }
            set {
                this.ptdwField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptenth {
            get {
                return this.ptenthField;
            }
            set {
                this.ptenthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptentr {
            get {
                return this.ptentrField;
            }
            set {
                this.ptentrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double pterosv {
            get {
                return this.pterosvField;
            }
            set {
                this.pterosvField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptfrnl {
            get {
                return this.ptfrnlField;
            }
            set {
                this.ptfrnlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptfrnol {
            get {
                return this.ptfrnolField;
            }
            set {
                this.ptfrnolField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptfrnwl {
            get {
                return this.ptfrnwlField;
            }
            set {
                this.ptfrnwlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptfvfg {
            get {
                return this.ptfvfgField;
            }
            set {
                this.ptfvfgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptfvfl {
            get {
                return this.ptfvflField;
            }
            set {
                this.ptfvflField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptfvfo {
            get {
                return this.ptfvfoField;
            }
            set {
                this.ptfvfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptfvfr {
            get {
                return this.ptfvfrField;
            }
            set {
                this.ptfvfrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptfvfw {
            get {
                return this.ptfvfwField;
            }
            set {
                this.ptfvfwField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptgasz {
            get {
                return this.ptgaszField;
            }
            set {
                this.ptgaszField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptgmwt {
            get {
                return this.ptgmwtField;
            }
            set {
                this.ptgmwtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptgsg {
            get {
                return this.ptgsgField;
            }
            set {
                this.ptgsgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ptierm {
            get {
                return this.ptiermField;
            }
            set {
                this.ptiermField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] ptiert {
            get {
                return this.ptiertField;
            }
            set {
                this.ptiertField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptjtcoef {
            get {
                return this.ptjtcoefField;
            }
            set {
                this.ptjtcoefField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptkgas {
            get {
                return this.ptkgasField;
            }
            set {
                this.ptkgasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptkliq {
            get {
                return this.ptkliqField;
            }
            set {
                this.ptkliqField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptkmix {
            get {
                return this.ptkmixField;
            }
            set {
                this.ptkmixField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptkoil {
            get {
                return this.ptkoilField;
            }
            set {
                this.ptkoilField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptkwtr {
            get {
                return this.ptkwtrField;
            }
            set {
                this.ptkwtrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptmbP {
            get {
                return this.ptmbPField;
            }
            set {
                this.ptmbPField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptmbT {
            get {
                return this.ptmbTField;
            }
            set {
                this.ptmbTField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptmfl {
            get {
                return this.ptmflField;
            }
            set {
                this.ptmflField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptoil_co {
            get {
                return this.ptoil_coField;
            }
            set {
                this.ptoil_coField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptpbub {
            get {
                return this.ptpbubField;
            }
            set {
                this.ptpbubField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptrsl {
            get {
                return this.ptrslField;
            }
            set {
                this.ptrslField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptrsl_c {
            get {
                return this.ptrsl_cField;
            }
            set {
                this.ptrsl_cField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptrso {
            get {
                return this.ptrsoField;
            }
            set {
                this.ptrsoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptrso_c {
            get {
                return this.ptrso_cField;
            }
            set {
                this.ptrso_cField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptrsw {
            get {
                return this.ptrswField;
            }
            set {
                this.ptrswField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptrsw_c {
            get {
                return this.ptrsw_cField;
            }
            set {
                this.ptrsw_cField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptstnl {
            get {
                return this.ptstnlField;
            }
            set {
                this.ptstnlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptstno {
            get {
                return this.ptstnoField;
            }
            set {
                this.ptstnoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptstnw {
            get {
                return this.ptstnwField;
            }
            set {
                this.ptstnwField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptstnwo {
            get {
                return this.ptstnwoField;
            }
            set {
                this.ptstnwoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptvgas_scfd6 {
            get {
                return this.ptvgas_scfd6Field;
            }
            set {
                this.ptvgas_scfd6Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptvgas_cfd {
            get {
                return this.ptvgas_cfdField;
            }
            set {
                this.ptvgas_cfdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptvgas_scfd6_spge {
            get {
                return this.ptvgas_scfd6_spgeField;
            }
            set {
                this.ptvgas_scfd6_spgeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptvisg {
            get {
                return this.ptvisgField;
            }
            set {
                this.ptvisgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptvisl {
            get {
                return this.ptvislField;
            }
            set {
                this.ptvislField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptvislvr {
            get {
                return this.ptvislvrField;
            }
            set {
                this.ptvislvrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptvism {
            get {
                return this.ptvismField;
            }
            set {
                this.ptvismField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptviso {
            get {
                return this.ptvisoField;
            }
            set {
                this.ptvisoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptviso_d {
            get {
                return this.ptviso_dField;
            }
            set {
                this.ptviso_dField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptviso_l {
            get {
                return this.ptviso_lField;
            }
            set {
                this.ptviso_lField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptvisw {
            get {
                return this.ptviswField;
            }
            set {
                this.ptviswField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptvliq_bbld {
            get {
                return this.ptvliq_bbldField;
            }
            set {
                this.ptvliq_bbldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptvoil_bbld {
            get {
                return this.ptvoil_bbldField;
            }
            set {
                this.ptvoil_bbldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptvsonic {
            get {
                return this.ptvsonicField;
            }
            set {
                this.ptvsonicField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptvtot_cfd {
            get {
                return this.ptvtot_cfdField;
            }
            set {
                this.ptvtot_cfdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptvwat_bbld {
            get {
                return this.ptvwat_bbldField;
            }
            set {
                this.ptvwat_bbldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptwcut {
            get {
                return this.ptwcutField;
            }
            set {
                this.ptwcutField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptwgas {
            get {
                return this.ptwgasField;
            }
            set {
                this.ptwgasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptwliq {
            get {
                return this.ptwliqField;
            }
            set {
                this.ptwliqField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptwoil {
            get {
                return this.ptwoilField;
            }
            set {
                this.ptwoilField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptwtot {
            get {
                return this.ptwtotField;
            }
            set {
                this.ptwtotField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ptwwtr {
            get {
                return this.ptwwtrField;
            }
            set {
                this.ptwwtrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int st_checksum {
            get {
                return this.st_checksumField;
            }
            set {
                this.st_checksumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stdg {
            get {
                return this.stdgField;
            }
            set {
                this.stdgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stdl {
            get {
                return this.stdlField;
            }
            set {
                this.stdlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stdns {
            get {
                return this.stdnsField;
            }
            set {
                this.stdnsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stdo {
            get {
                return this.stdoField;
            }
            set {
                this.stdoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stdw {
            get {
                return this.stdwField;
            }
            set {
                this.stdwField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stfrnl {
            get {
                return this.stfrnlField;
            }
            set {
                this.stfrnlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stfrnol {
            get {
                return this.stfrnolField;
            }
            set {
                this.stfrnolField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stfrnwl {
            get {
                return this.stfrnwlField;
            }
            set {
                this.stfrnwlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stgas {
            get {
                return this.stgasField;
            }
            set {
                this.stgasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stglr {
            get {
                return this.stglrField;
            }
            set {
                this.stglrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stgmwt {
            get {
                return this.stgmwtField;
            }
            set {
                this.stgmwtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stgor {
            get {
                return this.stgorField;
            }
            set {
                this.stgorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stgsg {
            get {
                return this.stgsgField;
            }
            set {
                this.stgsgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stgwr {
            get {
                return this.stgwrField;
            }
            set {
                this.stgwrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stlgr {
            get {
                return this.stlgrField;
            }
            set {
                this.stlgrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stliq {
            get {
                return this.stliqField;
            }
            set {
                this.stliqField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stlsg {
            get {
                return this.stlsgField;
            }
            set {
                this.stlsgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stmfg {
            get {
                return this.stmfgField;
            }
            set {
                this.stmfgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stmfol {
            get {
                return this.stmfolField;
            }
            set {
                this.stmfolField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stmfot {
            get {
                return this.stmfotField;
            }
            set {
                this.stmfotField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stmfwl {
            get {
                return this.stmfwlField;
            }
            set {
                this.stmfwlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stmfwt {
            get {
                return this.stmfwtField;
            }
            set {
                this.stmfwtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stmwt {
            get {
                return this.stmwtField;
            }
            set {
                this.stmwtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stogr {
            get {
                return this.stogrField;
            }
            set {
                this.stogrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stoil {
            get {
                return this.stoilField;
            }
            set {
                this.stoilField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stosg {
            get {
                return this.stosgField;
            }
            set {
                this.stosgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stped {
            get {
                return this.stpedField;
            }
            set {
                this.stpedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int stpewf {
            get {
                return this.stpewfField;
            }
            set {
                this.stpewfField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stted {
            get {
                return this.sttedField;
            }
            set {
                this.sttedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stwcut {
            get {
                return this.stwcutField;
            }
            set {
                this.stwcutField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stwgas {
            get {
                return this.stwgasField;
            }
            set {
                this.stwgasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stwgr {
            get {
                return this.stwgrField;
            }
            set {
                this.stwgrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stwoil {
            get {
                return this.stwoilField;
            }
            set {
                this.stwoilField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stwsg {
            get {
                return this.stwsgField;
            }
            set {
                this.stwsgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stwtot {
            get {
                return this.stwtotField;
            }
            set {
                this.stwtotField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stwtr {
            get {
                return this.stwtrField;
            }
            set {
                this.stwtrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double stwwat {
            get {
                return this.stwwatField;
            }
            set {
                this.stwwatField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char thchoice {
            get {
                return this.thchoiceField;
            }
            set {
                this.thchoiceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int thmethod {
            get {
                return this.thmethodField;
            }
            set {
                this.thmethodField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double xstmvol {
            get {
                return this.xstmvolField;
            }
            set {
                this.xstmvolField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double zenth {
            get {
                return this.zenthField;
            }
            set {
                this.zenthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int illegal_zhandle {
            get {
                return this.illegal_zhandleField;
            }
            set {
                this.illegal_zhandleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char[] zmbaltype {
            get {
                return this.zmbaltypeField;
            }
            set {
                this.zmbaltypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double zpres {
            get {
                return this.zpresField;
            }
            set {
                this.zpresField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double zrate {
            get {
                return this.zrateField;
            }
            set {
                this.zrateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char[] zrtype {
            get {
                return this.zrtypeField;
            }
            set {
                this.zrtypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ztemp {
            get {
                return this.ztempField;
            }
            set {
                this.ztempField = value;
            }
        }
    }
}
