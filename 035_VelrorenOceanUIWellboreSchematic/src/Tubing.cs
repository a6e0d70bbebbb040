namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Tubing tubular
    /// </summary>
    public class Tubing : Tubular
    {
        static Tubing()
        {
            // Makes WPF look up a theme style keyed by Tubing instead of the key inherited from
            // Tubular.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(Tubing), new System.Windows.FrameworkPropertyMetadata(typeof(Tubing)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Tubing"/> class.
        /// </summary>
        public Tubing() {
            TubularType = TubularType.Tubing;
            TubularItemType = TubularItemType.Tubing;
            IsLengthFixed = false;
        }
    }
}
