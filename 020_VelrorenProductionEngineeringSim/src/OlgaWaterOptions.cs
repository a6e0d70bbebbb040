/*
 * Holds one water setting, InversionWaterFrac, which is created in the constructor so it is
 * non-null on a new object.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaWaterOptions : OlgaKeyword
    {
        public OlgaVariable InversionWaterFrac { get; set; }
        public OlgaWaterOptions()
        {
            InversionWaterFrac = new OlgaVariable("INVERSIONWATERFRAC");
        }
    }
}
