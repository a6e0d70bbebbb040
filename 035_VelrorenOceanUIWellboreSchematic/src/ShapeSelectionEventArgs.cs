using System;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class ShapeSelectionEventArgs : EventArgs
    {
        public Shape Shape { get; set; }
    }
}
