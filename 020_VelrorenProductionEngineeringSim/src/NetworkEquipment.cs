/*
 * Holds a network equipment keyword with a numeric ID, an associated ID string and a LABEL
 * variable.
 */
namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class NetworkEquipment : OlgaKeyword
    {
        public NetworkEquipment()
        {
            // LABEL starts empty, so callers can append label values without creating the
            // variable.
            this.Label = new OlgaVariable("LABEL");
        }

        public int ID { get; set; }
        public string AssociatedID { get; set; }
        public OlgaVariable Label { get; set; }
    }
}
