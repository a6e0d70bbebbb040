/*
 * Holds nine option settings as variables, each created in the constructor under its own
 * upper-case name, so every property is non-null on a new object.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaOptions : OlgaKeyword
    {
        public OlgaVariable Temperature { get; set; }
        public OlgaVariable SteadyState { get; set; }
        public OlgaVariable SlugVoid { get; set; }
        public OlgaVariable NoSlip { get; set; }
        public OlgaVariable FlashModel { get; set; }
        public OlgaVariable Compositional { get; set; }
        public OlgaVariable WaxDeposition { get; set; }
        public OlgaVariable Debug { get; set; }
        public OlgaVariable TableTolerance { get; set; }
        /// <summary>
        /// Each assignment pairs a property with the name it is created under, for example SlugVoid
        /// with "SLUGVOID". A property added to the class must also be created here, or it starts
        /// out null.
        /// </summary>
        public OlgaOptions()
        {
            Temperature = new OlgaVariable("TEMPERATURE");
            SteadyState = new OlgaVariable("STEADYSTATE");
            NoSlip = new OlgaVariable("NOSLIP");
            Compositional = new OlgaVariable("COMPOSITIONAL");
            WaxDeposition = new OlgaVariable("WAXDEPOSITION");
            Debug = new OlgaVariable("DEBUG");
            TableTolerance = new OlgaVariable("TABLETOLERANCE");
            FlashModel = new OlgaVariable("FLASHMODEL");
            SlugVoid = new OlgaVariable("SLUGVOID");
        }
    }
}
