/*
 * Code-behind for the tail-pipe sections view: it points the common _grid field at its own grid,
 * wires data-context and load/unload handlers, and supplies its header label.
 */
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Well.Tubulars
{
    [ExcludeFromCodeCoverage]
    public partial class BoreholeTailTubingSectionsView
    {
        public BoreholeTailTubingSectionsView()
        {
            InitializeComponent();

            // This runs after InitializeComponent, because the named grid field is set only once
            // the markup loads.
            _grid = DetailedViewTailTubingGrid;

            DataContextChanged += BoreholeTubingView_DataContextChanged;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        public override string HeaderLabel
        {
            get { return CoreStrings.TailPipeLabel; }
        }
    }
}
