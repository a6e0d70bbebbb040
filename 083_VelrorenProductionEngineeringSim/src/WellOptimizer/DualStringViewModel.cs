/*
 * Wraps a well as a dual-string option, copying its name and id and marking it as port-using when
 * the well has no gaslift valve; the shared Empty instance, with WellId -1 and port-using, stands
 * for no selection.
 */
namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    using Model.StandardDomain;

    public class DualStringViewModel
    {
        private DualStringViewModel()
        {
            WellId = -1;
            Name = string.Empty;
            UsesPort = true;
        }

        // usado para cuando no hay DS definido
        public static DualStringViewModel Empty = new DualStringViewModel();

        public DualStringViewModel(WellHead well)
        {
            Name = well.Name;
            Well = well;
            WellId = Well.Id;
            UsesPort = !well.UseGasliftValve;
        }

        public string Name { get; set; }

        public WellHead Well { get; }

        public int WellId { get; }

        public bool UsesPort { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
