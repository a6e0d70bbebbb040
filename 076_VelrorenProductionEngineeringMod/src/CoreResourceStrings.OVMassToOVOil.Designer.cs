namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Resources;

    public partial class CoreResourceStrings
    {
        public static string OV_Mass_fraction_gas_at_inlet_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌӏԉӍқӌ۬ӫәҀǫͦ͜ ǭͥ͠ԧͮ", 59459), resourceCulture);
            }
        }
        public static string OV_Mass_fraction_gas_at_outlet
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "҆ӪҫӈҰҲӐғӟӆӏҀӈԋӏҀӇӋԇӐӌ۬˘ǙͣͨǬͤ͠", 62201), resourceCulture);
            }
        }
        public static string OV_Mass_fraction_gas_at_outlet_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉӍқӂԅӋۮڞ֜ҍǥ͗ͪĪ", 28739), resourceCulture);
            }
        }
        public static string OV_Max__heat_transfer_coefficient
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҀӞһгӓӏ۳҄ӖԇӈқӖӅӈԈӏӇӋԇқӌ۬˨ͨͦͤͥ", 31817), resourceCulture);
            }
        }
        public static string OV_Max__heat_transfer_coefficient_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌӉԏқԅӆҖ۠ԅɮ̧ͪͦ͡͡͡", 12501), resourceCulture);
            }
        }
        public static string OV_Max__Wax_deposition_rate
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "һӵԙԩӆԪԈ۠ԭԻԽԷԵԯӺԾԬԨԩ۴ƙ͑̀ͪ", 29449), resourceCulture);
            }
        }
        public static string OV_Max__Wax_deposition_rate_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌӉԏқԅӆҖۭۧڧ˒̀̌ͭ", 61977), resourceCulture);
            }
        }
        public static string OV_Maximum_Asphaltene_sub_cooling_DT
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "Иєүіӑҏ۹ԘѽѐѐҐѢҏҔғӏӑӛں֯Рġ͗̓͗ͪͥ", 40939), resourceCulture);
            }
        }
        public static string OV_Maximum_Asphaltene_sub_cooling_DT_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌӓӏҎӎҙӊӍӍڳ֛Ѡʪ̈́ͮ", 14037), resourceCulture);
            }
        }
        public static string OV_Maximum_Hydrate_sub_cooling_DT
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ГҀӞգӍӌӈӅ۴ӤӇӍӎӈӆӤԨӏ֍𞴝𞴟͋ͥ", 1671), resourceCulture);
            }
        }
        public static string OV_Maximum_Hydrate_sub_cooling_DT_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ӔȳԙӗӜӌחӈӅӄԬӎӌӈӆӤԨӏڰ֬پפڞ̧̦", 21625), resourceCulture);
            }
        }
        public static string OV_Maximum_MAOP_Ratio
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "҆ӊӈӎԤԪԩ۸ӹԩԬԽԨԸԪԹڽ֓Ϧ̦̤ͥ", 62831), resourceCulture);
            }
        }
        public static string OV_Maximum_MAOP_Ratio_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃۼϫʉ͇͞", 52943), resourceCulture);
            }
        }
        public static string OV_Maximum_MAOP_Risk
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "൑ӹԽӁԤԪԩ߆ԥӝӉӇԫȯ̧֖̣͗͑", 37523), resourceCulture);
            }
        }
        public static string OV_Maximum_MAOP_Risk_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "JSZHd}lhphZHDJUZWlvnZVK", 5), resourceCulture);
            }
        }
        public static string OV_Maximum_Wax_sub_cooling_DT
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҀӰժӻԸԨԪ۶ԤԮԷұԴԤԲփԪԲԷڵ֣ˢ̤˝ͦ", 12190), resourceCulture);
            }
        }
        public static string OV_Maximum_Wax_sub_cooling_DT_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃڻ۫ʹ˘͝ȣ", 13527), resourceCulture);
            }
        }
        public static string OV_Mean_Absolute_Pressure_Difference
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "࣫நؼށČ؜لؕފ؜؞ކ"
              + "ڊظދْؑڕތࣟ۷̲՜͗ͭ͠", 54896), resourceCulture);
            }
        }
        public static string OV_Mean_Absolute_Pressure_Difference_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃۯӼˍ̤˚ͭ", 9052), resourceCulture);
            }
        }
        public static string OV_Mean_Arithmetic_Pressure_Difference
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ଐсԧƋӹԽӁԤԪԩ߆ԥӝӉӇԫȷ̬Йͥͣ", 50560), resourceCulture);
            }
        }
        public static string OV_Mean_Arithmetic_Pressure_Difference_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃڻӾףά̑͑ͭ", 5906), resourceCulture);
            }
        }
        public static string OV_Mean_Friction_factor
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "࠙ࢩࠜऑࠚࠖࠅ࣑ࠞ\u0871ࠅ࠸ࠓࠡࠗࠛࠑౚÞͤǬͤ͠", 23267), resourceCulture);
            }
        }
        public static string OV_Mean_Friction_factor_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃ܉࡙࠙\u086a࠶࠹࠾඼þΚʧ", 3893), resourceCulture);
            }
        }
        public static string OV_Mean_Inside_film_heat_xfer_coef_
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ଭ\u0be0੦\u0a31\u0a31੷ੲਫ਼\u0a00ੲ\u0a39ੴ\u0a29\u0a3a\u0a32ਬцϥͨϣͩͥ", 17539), resourceCulture);
            }
        }
        public static string OV_Mean_Inside_film_heat_xfer_coef__SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃڻم࠲\u082fࠨ୍ࠩࠬʝ̧̤̠ۚ", 39446), resourceCulture);
            }
        }
        public static string OV_Mean_Reynolds_number
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "஢ணઌȓ੥ੵ੤੮\u0a79ੴ૤\u0ac3ੴੲੵ૜Ρͦͥͣ", 57962), resourceCulture);
            }
        }
        public static string OV_Mean_Reynolds_number_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃۯȶӴΧӽͥ", 20119), resourceCulture);
            }
        }
        public static string OV_Mean_Slug_Frequency
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ତޫ߅ࡳࠃࠇࠍࠁࠥ\u082cࡼࠃ࠘߼ࠒࠐࠁɠʧβ͡", 17178), resourceCulture);
            }
        }
        public static string OV_Mean_Slug_Frequency_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃڧߘࠎࡰࠀࠄࠊࠎࠒʜ̬ͤͧ", 25693), resourceCulture);
            }
        }
        public static string OV_Mean_Slug_Length
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ߧࡷࠑࡧࠖࠚࠐ\u082bࡼࠃ࠘߂࠿࠿ࡵʽɢʣ", 40255), resourceCulture);
            }
        }
        public static string OV_Mean_Slug_Length_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃָۭѣϰљ", 48515), resourceCulture);
            }
        }
        public static string OV_Mean_Slug_Volume
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ଳഡࡻࠇࡵࡻࠎࠗࠆࠊࠇࠀࡅǣ͏˵", 44733), resourceCulture);
            }
        }
        public static string OV_Mean_Slug_Volume_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃۉӳԓך̛͖͛", 9871), resourceCulture);
            }
        }
        public static string OV_Measured_Depth
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ଢজƅԤԪԩ߆ԥӝӉӇԫʯΪ̣͑̚", 54320), resourceCulture);
            }
        }
        public static string OV_Measured_Depth_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃۢٹɠɩɫ", 8636), resourceCulture);
            }
        }
        public static string OV_Measured_Liquid_Holdup
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ରฅΔԤԪԩ߆ԷԿ۠ԵԴԩۥۀۻۼχΖώ͞όϏ", 13262), resourceCulture);
            }
        }
        public static string OV_Measured_Liquid_Holdup_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃۘٝ˕Л͕ͮ̚", 38627), resourceCulture);
            }
        }
        public static string OV_Measured_Pressure
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ଫഫԨԩԬԧԩ߼ԥԹԶԿ۠ԽԧʲΧ̠ͮ", 32581), resourceCulture);
            }
        }
        public static string OV_Measured_Pressure_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃۓ٣Ϙͣː", 28947), resourceCulture);
            }
        }
        public static string OV_Measured_Temperature
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "żťŬžŖŒŀņŁŖŗŬŧŖŞŃŖŁŒŇņŁŖ", 307), resourceCulture);
            }
        }
        public static string OV_Measured_Temperature_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃ۹ڲ۪٭ڴץҎₙТͬ", 5249), resourceCulture);
            }
        }
        public static string OV_mechanical_skin
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ଠ௫౤ఱతల\u0c52ఀ\u0c4f\u0c52఩؂\u0bfeؚؖؔ٣̵Ө", 28044), resourceCulture);
            }
        }
        public static string OV_mechanical_skin_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃڽׇАӌʿϥ(", 51160), resourceCulture);
            }
        }
        public static string OV_Min__Wax_Internal_Diameter
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "১పඝกඞසවඕรण්\u0d81වඔඌඟචඕɭͩ˯͕", 14491), resourceCulture);
            }
        }
        public static string OV_Min__Wax_Internal_Diameter_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃۻًۓቝቖቑ۱̻̞̼ͣ", 44663), resourceCulture);
            }
        }
        public static string OV_Minimum_MAOP
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "দప්ъආЎһӷԮԨԬԧԩ۴Խڪ˩̿̽", 14865), resourceCulture);
            }
        }
        public static string OV_Minimum_MAOP_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃڧ٘؛ૣ̤̫", 16060), resourceCulture);
            }
        }
        public static string OV_Mixture_velocity_at_heel
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ଁஹৎৣাররর\u09e9ৣলவŤͩǬͥ", 42397), resourceCulture);
            }
        }
        public static string OV_Mixture_velocity_at_heel_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃۉӗӢɜ͏Θͦ", 11849), resourceCulture);
            }
        }
        public static string OV_Mixture_Velocity_at_Inlet
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ଡॼ९ॸূৢৢড\u09fa৮৷ొီــڑˮ˰ͣǬͥ", 47678), resourceCulture);
            }
        }
        public static string OV_Mixture_Velocity_at_Inlet_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃ۟ӪӦŧͣͤͪ", 41440), resourceCulture);
            }
        }
        public static string OV_Mixture_Velocity_at_NA_point
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ଶॶৡ\u09f8ਸਊও\u0a33ਗ\u0a72\u0a38ਚǧͤ", 37612), resourceCulture);
            }
        }
        public static string OV_Mixture_Velocity_at_NA_point_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃۛŎÚ̡̩ͣ", 13999), resourceCulture);
            }
        }
        public static string OV_Mixture_Velocity_at_Outlet
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ବέ৲\u09d1৻ৠৠபககஎ௴Ӏ۱ڡۤ࢒ͭͥͣός", 64994), resourceCulture);
            }
        }
        public static string OV_Mixture_Velocity_at_Outlet_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃ۩ӗӒϩ͗ͫͦΐ", 37152), resourceCulture);
            }
        }
        public static string OV_Mixture_velocity_at_the_toe
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "үจุฒฉธทŤͩǬͥǡͤ", 6910), resourceCulture);
            }
        }
        public static string OV_Mixture_velocity_at_the_toe_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃڏӔӬɈɞͮ", 18544), resourceCulture);
            }
        }
        public static string OV_Mixture_Velocity_maximum
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ଭଦ্ያষหستหฌฏฑอššࢸþ̟΃ͧ͜͠", 54894), resourceCulture);
            }
        }
        public static string OV_Mixture_Velocity_maximum_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃ۳ӫǪž³", 63306), resourceCulture);
            }
        }
        public static string OV_Molecular_Weight_of_total_stream
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "଑஁఑ఠజ\u0c47\u0c28\u0c4d\u0c2c\u0c40\u0c38\u0c4d\u0c4f༖ʛ͉Ҏଡ\u0c30\u0c35\u0c42జ\u0c38\u0c3f\u0c35\u0c4b\u0c3frown\u0c4b\u0c41ɭ̦࠼", 8001), resourceCulture);
            }
        }
        public static string OV_Molecular_Weight_of_total_stream_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃߛ\u0889Ρ̲齚\u0c66\u0c23\u0c4b\u0c31\u0c3f\u0c21\u0c4b\u0c29\u0c4c\u0c31෉̱Ϊ", 33183), resourceCulture);
            }
        }
        public static string OV_Moving_liquid_in_section
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ؚވࣺ߈ޒߋޑߊ߈ޕߋޗߑߐߏ߁ߐʭ̯̌͠", 46293), resourceCulture);
            }
        }
        public static string OV_Moving_liquid_in_section_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃ۰߀߆܉ߑߐ߆߆ߟὒʰ", 36626), resourceCulture);
            }
        }
        public static string OV_Mudline_temperature
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ଅӐۨ۬۫۔۞ۋۓۖۂۡ\u0760ۇ۝Ü٧ۂ۝ۇڝۗۈۤϠ", 15090), resourceCulture);
            }
        }
        public static string OV_Mudline_temperature_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃڀӆۦ۬ۮ۔۞ۋ۔ۘۂ۱۵۵\u0760ۇ۝Õ۠ߊԡ", 30287), resourceCulture);
            }
        }
        public static string OV_MultiPhase_Flow_Warning_gross_total
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "଺કଲଳଶଳ଱\u0b5aଳ\u0b5eଞଲଳଣଝଶŌ͟ʖĦ͸", 58962), resourceCulture);
            }
        }
        public static string OV_MultiPhase_Flow_Warning_gross_total_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃۥҝҤľ̤ͫ", 56732), resourceCulture);
            }
        }
        public static string OV_MultiPhase_Flow_Warning_net_total
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "଻\u0b55଀଄଻଀଀ଗ଩ᭃ଀ଘଞ଀ଃ଄ଜǮ̨̥̤ʣ", 12223), resourceCulture);
            }
        }
        public static string OV_MultiPhase_Flow_Warning_net_total_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃ\u07ffҜԁ̩̬̤ͭ", 46409), resourceCulture);
            }
        }
        public static string OV_N2_at_outlet
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "҉Ӭ\u0557ӿӺӸӵӞӠӾӏҎӓӆӎӉ۠עɈͥͨǬͤ͠", 61954), resourceCulture);
            }
        }
        public static string OV_N2_at_outlet_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃ۠мțŏè", 1104), resourceCulture);
            }
        }
        public static string OV_Node_Number
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ଶԡԯяӂѥҟҍӒђҔҝҔ۪׫ǤǥǪǧǫ", 28037), resourceCulture);
            }
        }
        public static string OV_Node_Number_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr(
            "ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃ۴٤٩٧ƴʨ͜ű", 14331), resourceCulture);
            }
        }
        public static string OV_Oil_density
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ІԣӞӜӞӟխżɬ͕͚͑ͪ", 34022), resourceCulture);
            }
        }
        public static string OV_Oil_density_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩۓҞȧǪ̞͐", 53712), resourceCulture);
            }
        }
        public static string OV_Oil_Formation_Vol__Factor
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("काॶहझळमछॵ\u093bागैॠॖप۠ڡ۱ई", 4308), resourceCulture);
            }
        }
        public static string OV_Oil_Formation_Vol__Factor_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ҏțҀғӝȋӌӍҀӋӏҍӓҀӌԉԩԬԧԩڒڃڜࡌমएखःছऐणৎभڹ۰तþǦʧͯ", 11455), resourceCulture);
            }
        }
        public static string OV_Oil_FVF
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ଳԶպԶԶԪǡ͑̑͊͗Ϣ", 44944), resourceCulture);
            }
        }
    }
}
