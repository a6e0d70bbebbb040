/*
 * Holds five integration settings, each created in the constructor as a variable under its own
 * upper-case name, so none is null on a new object until a caller replaces it.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaIntegration : OlgaKeyword
    {
        public OlgaVariable EndTime { get; set; }
        public OlgaVariable StartTime { get; set; }
        public OlgaVariable MaxDT { get; set; }
        public OlgaVariable MinDT { get; set; }
        public OlgaVariable DTStart { get; set; }
        public OlgaIntegration()
        {
            EndTime = new OlgaVariable("ENDTIME");
            StartTime = new OlgaVariable("STARTTIME");
            MaxDT = new OlgaVariable("MAXDT");
            MinDT = new OlgaVariable("MINDT");
            DTStart = new OlgaVariable("DTSTART");
        }
    }
}
