/*
 * Turns the output-variable properties whose names run from OV_Coat_13 to OV_Coat_19 into
 * localized text, with one static read-only string property per quantity, each followed by an _SN
 * counterpart. Every getter does the same two steps. It passes a string literal and an integer to
 * JetBrains.Annotations.dh17u8.mf5ztghr, then hands the result to ResourceManager.GetString as the
 * resource name together with resourceCulture. Nothing is cached, and the getters have no state of
 * their own, so they can be read in any order and any number of times. The only values they share
 * are ResourceManager and resourceCulture, which every getter reads at the moment it runs.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class CoreResourceStrings
    {

        /// <summary>
        /// The resource name is not derived from this property's name but from what mf5ztghr
        /// returns for the literal and number below. Renaming the property leaves the lookup
        /// unchanged but breaks any caller that binds to the old name.
        /// </summary>
        public static string OV_Coat_13_heat_xfer_coefficient_SN
        {
            get
            {
                // A read of this property calls mf5ztghr with the literal and 53081, then calls
                // ResourceManager.GetString with that result and resourceCulture, and returns the
                // string unchanged. No trimming, formatting or fallback is applied here.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ɋɘɣɴɰɋɘɣɴɰ", 53081), resourceCulture);
            }
        }

        /// <summary>
        /// This getter and the _SN getter after it pass different literals and numbers, so they
        /// resolve to separate resource entries. Exchanging their arguments would exchange the
        /// texts that callers see.
        /// </summary>
        public static string OV_Coat_13_outside_temp__buried_part
        {
            get
            {
                // The literal and the integer 6658 go into the same call. Changing either one
                // changes the input from which the resource name is produced, so an edit to one
                // argument alone can point the property at another entry.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ːħȣņŀŪƬȚƲǍǽǀǾ", 6658), resourceCulture);
            }
        }

        public static string OV_Coat_13_outside_temp__buried_part_SN
        {
            get
            {
                // Each getter reads resourceCulture only at the moment it runs. The language of
                // the returned text therefore follows that value at the time of each read, not at
                // any earlier time.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ˌȈȌṎḴṆṸỂṊỊỆṚ", 64847), resourceCulture);
            }
        }

        public static string OV_Coat_13_outside_temp__exposed_part
        {
            get
            {
                // Each read repeats the mf5ztghr call and the resource lookup. A caller that needs
                // the text many times, for example while filling a table row by row, can read it
                // once and keep the string.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ˏȏȉıƪŉƶǔƏƣŝƺ", 31017), resourceCulture);
            }
        }

        public static string OV_Coat_13_outside_temp__exposed_part_SN
        {
            get
            {
                // If ResourceManager is a System.Resources.ResourceManager, a name that has no
                // entry in otherwise loadable resources yields null rather than an exception. That
                // null is passed straight back to the caller.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("̠̃̐̓Ẇ̰ẇ̐̑ẄẈṐ", 27428), resourceCulture);
            }
        }

        public static string OV_Coat_13_outside_temperature
        {
            get
            {
                // The coat number in the property name, here 13, appears in neither argument. A
                // getter is told apart from its neighbours only by the literal and integer it
                // passes.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʹʭʡŗŰċŷşŮşƆƦƥſƅśœ", 51293), resourceCulture);
            }
        }

        public static string OV_Coat_13_outside_temperature_SN
        {
            get
            {
                // The getters take no parameters, so a caller cannot choose a culture for a single
                // read. A different language comes only from a different value in resourceCulture.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("˪˪˩ẒṭỒths", 46718), resourceCulture);
            }
        }

        public static string OV_Coat_13_thickness
        {
            get
            {
                // This getter and its _SN partner below pass literals that start the same way but
                // differ afterwards and carry different integers. Each pair must be kept intact on
                // its own line rather than being shared between the two.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("϶ϱϳѩϳҰѶҩҡҥҳҦ", 31948), resourceCulture);
            }
        }

        public static string OV_Coat_13_thickness_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("϶ϱϳѩϳҡҥҰҥҺһҮҳҦҺ", 17299), resourceCulture);
            }
        }

        /// <summary>
        /// The coat 14 properties keep the same order as the ones above: quantities in alphabetical
        /// order, each base name before its _SN form. That order is for reading only, because no
        /// code here depends on where a property sits.
        /// </summary>
        public static string OV_Coat_14_conductivity
        {
            get
            {
                // When this getter is copied to make a new property, both the literal and 37521
                // must be replaced. Keeping either one from the source makes the copy compute a
                // name unrelated to the intended entry.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ټפפ۹۳ܶ۹ܴܰܶܬۻ", 37521), resourceCulture);
            }
        }

        public static string OV_Coat_14_conductivity_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʋʚʉʞʋʞɢɽʁɿɯɯɽɒ", 5207), resourceCulture);
            }
        }

        public static string OV_Coat_14_heat_xfer_coefficient
        {
            get
            {
                // Because the getter returns whatever the lookup gives, any placeholder or unit
                // text stored in the resource reaches the caller as is. Formatting such text is
                // left to the code that reads the property.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ೋ೎ೇೕೋೆ೺೎ೋೄೀ", 22817), resourceCulture);
            }
        }

        public static string OV_Coat_14_heat_xfer_coefficient_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ыѐѐщын’є’пя", 31101), resourceCulture);
            }
        }

        public static string OV_Coat_14_outside_temp__buried_part
        {
            get
            {
                // The literal here is shorter than most, but length plays no part in this code.
                // Only the pair of literal and 40078 decides which name GetString receives.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ЋЎАБДЕБД", 40078), resourceCulture);
            }
        }

        public static string OV_Coat_14_outside_temp__buried_part_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Бк®љП®Д®ё", 38824), resourceCulture);
            }
        }

        public static string OV_Coat_14_outside_temp__exposed_part
        {
            get
            {
                // A resource entry that is present but empty comes back as an empty string, not
                // null, so callers that test only for null will show blank text for such an entry.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("эцшыпъэпю", 49749), resourceCulture);
            }
        }

        public static string OV_Coat_14_outside_temp__exposed_part_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("еˤˤжҘҎҚҜҘҜҟ", 30039), resourceCulture);
            }
        }

        public static string OV_Coat_14_outside_temperature
        {
            get
            {
                // All getters resolve against one ResourceManager. Adding a property for another
                // quantity or coat therefore needs a matching entry in that same resource set, or
                // the lookup returns no text.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ԉԚԜԗԑԷԗԖԤԗԘԎԙԚ", 50626), resourceCulture);
            }
        }

        public static string OV_Coat_14_outside_temperature_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ԁԚԟԕԉԕԕԞԖԓԍԖԌԇԝ", 54960), resourceCulture);
            }
        }

        public static string OV_Coat_14_thickness
        {
            get
            {
                // Like every getter here, this one takes no lock and writes nothing. Concurrent
                // reads depend only on how ResourceManager.GetString behaves under concurrent use.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ޥެުީާޝޫަۙުܫۙۢܫ", 52612), resourceCulture);
            }
        }

        public static string OV_Coat_14_thickness_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ޤީާޝݒݢާݩޡުޥܬޫ", 6776), resourceCulture);
            }
        }

        public static string OV_Coat_15_conductivity
        {
            get
            {
                // The coat 15 group starts here in the same quantity order. Its literal and
                // number, 39386, are independent of the coat 14 arguments above, so groups cannot
                // be produced by shifting one group's values.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ߨߩߩ߼߰ࠉ߼ࠇ߳ࠉࠅߎ", 39386), resourceCulture);
            }
        }

        public static string OV_Coat_15_conductivity_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ॠॻॱॽे़ॱॹ॥॥ॹ࠴", 56489), resourceCulture);
            }
        }

        public static string OV_Coat_15_heat_xfer_coefficient
        {
            get
            {
                // The result of mf5ztghr is used only as the name argument and is not stored. If
                // that call throws, the exception leaves this getter with no text returned.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ই” “ঘতো’ঙঁঙ঄ে", 46676), resourceCulture);
            }
        }

        public static string OV_Coat_15_heat_xfer_coefficient_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("जऱात॰परघड०ातऺ", 58998), resourceCulture);
            }
        }

        public static string OV_Coat_15_outside_temp__buried_part
        {
            get
            {
                // Both arguments are compile-time constants, so for a given resourceCulture this
                // property names the same entry on every read. Only the text stored for that
                // culture can vary between runs.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ܯܯ܂ܡܥܬܤ", 52894), resourceCulture);
            }
        }

        public static string OV_Coat_15_outside_temp__buried_part_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ݠݽݲݮݜݮݮݵݯݳݭݯݥ", 65502), resourceCulture);
            }
        }

        public static string OV_Coat_15_outside_temp__exposed_part
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ଽ଼ଡଞଶ଻ଣ", 15201), resourceCulture);
            }
        }

        public static string OV_Coat_15_outside_temp__exposed_part_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("୷୻୾ଽ୻଻୶୲୲୻ୣ", 16697), resourceCulture);
            }
        }

        public static string OV_Coat_15_outside_temperature
        {
            get
            {
                // Callers that show the base text and the _SN text side by side must read the two
                // properties separately, since neither getter refers to the other.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("గణణల఼ధదలదఝఓ", 5555), resourceCulture);
            }
        }

        public static string OV_Coat_15_outside_temperature_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("అణణలొ఻ష", 6779), resourceCulture);
            }
        }

        public static string OV_Coat_15_thickness
        {
            get
            {
                // The literals for this thickness getter and its _SN partner share characters but
                // differ in length and integer. Comparing them by eye is no guide to which entry
                // each reaches.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ೲೱ೯຾ೲ຾ೲ຾", 44766), resourceCulture);
            }
        }

        public static string OV_Coat_15_thickness_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ೲೱ೯຾຾ೲ຾", 35739), resourceCulture);
            }
        }

        public static string OV_Coat_16_conductivity
        {
            get
            {
                // The coat 16 group begins here and follows the same pattern. A maintainer
                // locating a quantity should search by property name, because the arguments carry
                // no readable label.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("थरगथण१զर", 7953), resourceCulture);
            }
        }

        public static string OV_Coat_16_conductivity_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("तरगथण़ण", 5028), resourceCulture);
            }
        }

        public static string OV_Coat_16_heat_xfer_coefficient
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ड़ैै֭इ८à֩", 13001), resourceCulture);
            }
        }

        public static string OV_Coat_16_heat_xfer_coefficient_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ঀञ०ऩ০ष८ऩञऩ", 63542), resourceCulture);
            }
        }

        public static string OV_Coat_16_outside_temp__buried_part
        {
            get
            {
                // resourceCulture is passed as the second argument on every call. This getter does
                // not replace it with a culture of its own, even when the resource is requested
                // for a different coat.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ୟ୔తକଢଫ", 22438), resourceCulture);
            }
        }

        public static string OV_Coat_16_outside_temp__buried_part_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("਌਋੃ખ  ", 25956), resourceCulture);
            }
        }

        public static string OV_Coat_16_outside_temp__exposed_part
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ଐବ୙ୟ  ଞ୙", 56289), resourceCulture);
            }
        }

        public static string OV_Coat_16_outside_temp__exposed_part_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ର୓୓ସ୓  ତ", 29447), resourceCulture);
            }
        }

        public static string OV_Coat_16_outside_temperature
        {
            get
            {
                // Nothing here checks that the returned text matches the quantity named by the
                // property. A mismatch would appear only at run time as wrong text beside this
                // output variable.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ழ௜௜௑௸௟௄௜௖ௗ", 42825), resourceCulture);
            }
        }

        public static string OV_Coat_16_outside_temperature_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("௘௜௜௑௄௑௙௚ௗ", 18196), resourceCulture);
            }
        }

        public static string OV_Coat_16_thickness
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("३५५कक८झ५", 47672), resourceCulture);
            }
        }

        public static string OV_Coat_16_thickness_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("४५५कक८ॉ५", 4778), resourceCulture);
            }
        }

        public static string OV_Coat_17_conductivity
        {
            get
            {
                // The coat 17 group starts with conductivity. As elsewhere, 23869 and the literal
                // are the only link between this property and its resource entry.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("༙རཞྙ྾ྸྱྥྨཫྵཞྴཤྵ", 23869), resourceCulture);
            }
        }

        public static string OV_Coat_17_conductivity_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("གཞྥྱཆྥྸྫྨྦ྄ྫྷ", 53337), resourceCulture);
            }
        }

        public static string OV_Coat_17_heat_xfer_coefficient
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ྦྷྥྸྤྥྐྐྸྭྥྸྥྲྣྤ", 36837), resourceCulture);
            }
        }

        public static string OV_Coat_17_heat_xfer_coefficient_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ྩྥྸྥྪྪྸྥྸྥྲྫྤ", 44505), resourceCulture);
            }
        }

        public static string OV_Coat_17_outside_temp__buried_part
        {
            get
            {
                // This getter passes a longer literal than most in the coat 17 group. The call
                // shape is unchanged, so length has no effect on how the result is obtained.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ࠜࠛࠇࠜࠪࠫ࠙࠘ࠚࠐࠜࡺ࡭ࡱ࠙ࠟࠎࠜࡹ࡬ࡰࠗࠝ", 26594), resourceCulture);
            }
        }

        public static string OV_Coat_17_outside_temp__buried_part_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("࡫ࡪࡸࠞࠡࠍࠍࠞࠕࠍࠛࠜࠡ࡞࡛ࡻ࡮ࡲ࡛ࡿ࡫࡮ࡲࡦАА", 39681), resourceCulture);
            }
        }

        public static string OV_Coat_17_outside_temp__exposed_part
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("рЯЮЮФУЧЫТТЧТХФ", 19318), resourceCulture);
            }
        }

        public static string OV_Coat_17_outside_temp__exposed_part_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ѣѤѦѠўѠѠѡѝѣѿѸѺѢњџѝѣюѻѸѺ", 4018), resourceCulture);
            }
        }

        public static string OV_Coat_17_outside_temperature
        {
            get
            {
                // Every getter is a single return statement. Adding logic here, such as a default
                // for null, would make this property behave differently from all its siblings.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ѶѾўѦѴѦѦѰўѭѧѪѦѬѱר", 8491), resourceCulture);
            }
        }

        public static string OV_Coat_17_outside_temperature_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ѤѦѪѠѤѠѠѩѡўѨѡѧљѼ", 12017), resourceCulture);
            }
        }

        public static string OV_Coat_17_thickness
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ӂ~~ӠӢӤӛ~ќ~", 11226), resourceCulture);
            }
        }

        public static string OV_Coat_17_thickness_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ӂ~~ӠӢӛњќ~", 17228), resourceCulture);
            }
        }

        public static string OV_Coat_18_conductivity
        {
            get
            {
                // The coat 18 group begins here. Its conductivity getter passes 24839, and the
                // resource name comes from that number and the literal alone.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ԋԂԂԕԉԏԖԎ", 24839), resourceCulture);
            }
        }

        public static string OV_Coat_18_conductivity_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ԍԔԔԔԌԖԊԗԛԊԕԕԗԑԗԚ", 47135), resourceCulture);
            }
        }

        public static string OV_Coat_18_heat_xfer_coefficient
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ԑԋԏԌԎԅԈԑԖԉԑԎԌԅԕԃԋԊԈԖԅԇԖԊԂԈԆ", 35743), resourceCulture);
            }
        }

        public static string OV_Coat_18_heat_xfer_coefficient_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ԩԳԣԶԧԥԮԫԸԣԼԫԉԫԭԩԨԦԯԩԨԫԫԫԉԭԨԪ", 22156), resourceCulture);
            }
        }

        public static string OV_Coat_18_outside_temp__buried_part
        {
            get
            {
                // For a given culture, repeated reads of this property give equal strings, because
                // both arguments and the culture decide the lookup. Callers may compare the
                // returned text with a value read earlier.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("קץוםש׀זקגעדקצתؠثفقعلكقكؤةئ", 29394), resourceCulture);
            }
        }

        public static string OV_Coat_18_outside_temp__buried_part_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("روسوشؤصربصجسداؤنضدىصنصؤعدذ", 17582), resourceCulture);
            }
        }

        public static string OV_Coat_18_outside_temp__exposed_part
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ؤעllpqsۗwqlؕۤ", 52294), resourceCulture);
            }
        }

        public static string OV_Coat_18_outside_temp__exposed_part_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ۊۇۃۉۆۇۉm|ۊ۞۝", 59197), resourceCulture);
            }
        }

        public static string OV_Coat_18_outside_temperature
        {
            get
            {
                // Text for this temperature quantity follows resourceCulture at the time of the
                // read. A culture change after a screen is built does not alter strings that were
                // read before it.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ۅۛۉۯۓۯۯۿ܅ܶ݁ܮۺܼ", 8952), resourceCulture);
            }
        }

        public static string OV_Coat_18_outside_temperature_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ܕܛܑܯܓܯܯܿ܆ܵ݊ܩܹܽ", 59859), resourceCulture);
            }
        }

        public static string OV_Coat_18_thickness
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("݇ܔܙݕݕܴݘ", 20081), resourceCulture);
            }
        }

        public static string OV_Coat_18_thickness_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("݊ܕܙݕݕݘ܇", 41118), resourceCulture);
            }
        }

        public static string OV_Coat_19_conductivity
        {
            get
            {
                // The coat 19 group starts with conductivity and uses the same two-step lookup as
                // every property above it.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ϔώϐϔϔϒϗϏ", 2101), resourceCulture);
            }
        }

        public static string OV_Coat_19_conductivity_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ϖϛϓϕϚϝϜςϕϕϗσϓϘ", 23565), resourceCulture);
            }
        }

        public static string OV_Coat_19_heat_xfer_coefficient
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ؖԟؤُখڟ؄خ؟פؤभ٥؝ؚؤक़ؤ؄خ؟؄ؤ،؂؄ؤ", 38681), resourceCulture);
            }
        }

        public static string OV_Coat_19_heat_xfer_coefficient_SN
        {
            get
            {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("؝إإ٥اأ٥إ٥أؠء٥", 21266), resourceCulture);
            }
        }

        public static string OV_Coat_19_outside_temp__buried_part
        {
            get
            {
                // This property ends the class and uses the same lookup through mf5ztghr, with the
                // literal and 15395, as the getters before it.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("٩٨٣٩ٲ٩٦٥٨٤٢٩ٲٰٳٹٸ", 15395), resourceCulture);
            }
        }
    }
}
