using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Display settings for a coordinate grid. It holds values only; it does no drawing and checks
    /// no ranges.
    /// </summary>
    public class CrsGrid
    {
        private string _name;
        /// <summary>
        /// The defaults are a dynamic grid with labels shown, geodetic labelling, density 10 and
        /// grid size 10.
        /// </summary>
        private bool _dynamic = true;
        private bool _labelGeodetic = true;
        private bool _labels = true;
        /// <summary>
        /// A value of 0 switches to a manual grid, where GridSize sets the spacing.
        /// </summary>
        private int _density = 10;
        private int _gridSize = 10;
        private Velroren.Production.Gis.Renderer.BasicRenderer _symbolRenderer;
        private Velroren.Production.Gis.Renderer.LineLabelRenderer _labelRenderer;
        /// <summary>
        /// Separate from Labels; both flags are kept and neither one updates the other.
        /// </summary>
        private bool _displayLabel;
        /// <summary>
        /// The offsets are in canvas units, not axis units like GridSize, and default to 0.
        /// </summary>
        private int _gridXOffset;
        private int _gridYOffset;
        /// <summary>
        /// Defaults to false. Only the flag is stored here.
        /// </summary>
        private bool _decimalDegrees;

        /// <summary>
        /// Gets or sets a value indicating whether the grid is dynamic, that is according to the
        /// view bounding box.
        /// </summary>
        /// <value><c>True</c> if dynamic; otherwise, <c>false</c>.</value>
        public bool Dynamic
        {
            get { return _dynamic; }
            set { _dynamic = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the labels are visibile.
        /// </summary>
        /// <value><c>True</c> if labels are visible; otherwise, <c>false</c>.</value>
        public bool Labels
        {
            get { return _labels; }
            set { _labels = value; }
        }

        /// <summary>
        /// Gets or sets the number of lines in a grid.
        /// </summary>
        /// <value>Set 0 for manual grid density.</value>
        public int Density
        {
            get { return _density; }
            set { _density = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the renderer used to draw the grid lines.
        /// </summary>
        /// <value>The symbol renderer.</value>
        public Velroren.Production.Gis.Renderer.BasicRenderer SymbolRenderer
        {
            get { return _symbolRenderer; }
            set { _symbolRenderer = value; }
        }

        /// <summary>
        /// May be null; nothing here supplies a default renderer.
        /// </summary>
        public Velroren.Production.Gis.Renderer.LineLabelRenderer LabelRenderer
        {
            get { return _labelRenderer; }
            set { _labelRenderer = value; }
        }

        public bool DisplayLabel
        {
            get { return _displayLabel; }
            set { _displayLabel = value; }
        }
        public bool DecimalDegrees
        {
            get { return _decimalDegrees; }
            set { _decimalDegrees = value; }
        }

        /// <summary>
        /// Gets or sets the grid size.
        /// <para>Assuming 0 - 100 on x-axis, setting 12.5 means that line will appear at  12.5,25,37.5... </para>
        /// </summary>
        /// <value>The type of the grid - in user coordinate space units.</value>
        /// // in axis units (lat/lon/ec/nc/ef/nr e.t.c)
        public int GridSize
        {
            // Whole numbers only, so a fractional spacing such as the 12.5 in the summary cannot
            // be stored.
            get { return _gridSize; }
            set { _gridSize = value; }
        }

        /// <summary>
        /// Move grid in screen space horizontaly, default value is 0, which means the there is a grid
        /// line at 0 on the x-axis
        /// </summary>
        /// <value>Offset in canvas units</value>
        public int GridXOffset
        {
            get { return _gridXOffset; }
            set { _gridXOffset = value; }
        }

        /// <summary>
        /// Move grid in screen space vertically, default value is 0, which means the there is a grid
        /// line at 0 on the x-axis
        /// </summary>
        /// <value>Offset in canvas units</value>
        public int GridYOffset
        {
            get { return _gridYOffset; }
            set { _gridYOffset = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the axis are shifted labeling from results of snapping crs to reference.
        /// </summary>
        /// <value><c>true</c> if [label geodetic]; otherwise, <c>false</c>.</value>
        public bool LabelGeodetic
        {
            get { return _labelGeodetic; }
            set { _labelGeodetic = value; }
        }
    }
}
