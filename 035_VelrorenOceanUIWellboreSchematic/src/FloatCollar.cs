namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>A float collar: a short downhole item on a tubular string; with no length it keeps a height of 5 to stay visible.</summary>
    public class FloatCollar : BaseDownholeItem
    {
        public FloatCollar()
        {
            MinHeight = 5;
            IsExcludeFromDepthMapping = false;
        }
    }
}
