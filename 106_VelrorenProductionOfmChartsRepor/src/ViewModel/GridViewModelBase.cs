/*
 * Wraps an OfmGrid model as a bindable base view model for report grids. Most appearance
 * properties read and write straight through to the grid model and raise change notifications. The
 * frame and chart margin are separate wrapper objects built once in the constructor. The grid and
 * label colour wrappers are created on first read and then reused. Setting ChartMargin copies its
 * values back onto the grid, and subclasses build widget models by entity name.
 */
using System;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Cloud.CloudModel;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Printing;

namespace Velroren.Production.Ofm.Charts.Report.ViewModel
{
    public abstract class GridViewModelBase : OfmViewModelBase, ISupportsEditMode
    {
        bool _isInEditMode;
        bool _isVisibleToolTip;
        FrameViewModel _frame;
        AnalysisThickness _chartMargin;
        CompoundColorViewModel gridColorBackingField;
        CompoundColorViewModel labelColorBackingField;

        public bool IsInEditMode
        {
            get { return _isInEditMode; }
            set
            {
                // The equality check stops a repeated assignment from raising a change
                // notification.
                if (_isInEditMode != value)
                {
                    _isInEditMode = value;
                    OnPropertyChanged("IsInEditMode");
                }
            }
        }
        public bool IsVisibleToolTip
        {
            get { return _isVisibleToolTip; }
            set
            {
                if (_isVisibleToolTip == value)
                    return;
                _isVisibleToolTip = value;
                OnPropertyChanged("IsVisibleToolTip");
            }
        }
        /// <summary>
        /// The cast holds because the constructor only accepts an OfmGrid as the model it hands to
        /// the base class.
        /// </summary>
        private OfmGrid OfmGrid { get { return (OfmGrid)OfmModel; } }
        protected GridViewModelBase(OfmGrid ofmGrid)
            : base(ofmGrid, false)
        {
            // The check comes before the wrappers below are built, because both of them read from
            // the grid.
            if (ofmGrid == null)
                throw new ArgumentNullException("ofmGrid");

            // Later Frame or ChartMargin setters replace these wrappers. They do not rebuild them
            // from the grid.
            _frame = new FrameViewModel(ofmGrid.Frame);
            _chartMargin = new AnalysisThickness(ofmGrid);
        }

        public FrameViewModel Frame
        {
            get { return _frame; }
            set
            {
                _frame = value;
                OnPropertyChanged("Frame");
            }
        }
        public AnalysisThickness ChartMargin
        {
            get { return _chartMargin; }
            set
            {
                _chartMargin = value;
                OnPropertyChanged("ChartMargin");

                // Writes the four edges plus the title and subtitle heights back onto the grid, so
                // the new margin is stored on the model and not only shown.
                if (OfmGrid != null)
                {
                    OfmGrid.LeftChartMargin = value.Left;
                    OfmGrid.TopChartMargin = value.Top;
                    OfmGrid.RightChartMargin = value.Right;
                    OfmGrid.BottomChartMargin = value.Bottom;
                    OfmGrid.TitleMargin = value.TitleHeight;
                    OfmGrid.SubTitleMargin = value.SubTitleHeight;
                }
            }
        }

        /// <summary>
        /// The wrapper is built on first read and cached, so every binding shares one wrapper
        /// around the grid colour object read at that moment.
        /// </summary>
        public CompoundColorViewModel GridColor { get { return gridColorBackingField ?? (gridColorBackingField = new CompoundColorViewModel(OfmGrid.GridColor)); } }
        public System.Windows.Media.Color ChartBackground
        {
            get { return OfmGrid.ChartBackground.ToColor(); }
            set 
            { 
                // Copies alpha, red, green and blue one by one into the model colour type. The
                // getter converts back with ToColor.
                OfmGrid.ChartBackground = new OfmColor(value.A, value.R, value.G, value.B);
                OnPropertyChanged("ChartBackground");
            }
        }
        public bool IsDefaultChartBackground
        {
            get { return OfmGrid.IsDefaultChartBackground; }
            set 
            { 
                OfmGrid.IsDefaultChartBackground = value;
                OnPropertyChanged("IsDefaultChartBackground");
                // Also raises ChartBackground so that bindings on the background read it again
                // after the default flag changes.
                OnPropertyChanged("ChartBackground");
            }
        }
        public CompoundColorViewModel LabelColor { get { return labelColorBackingField ?? (labelColorBackingField = new CompoundColorViewModel(OfmGrid.LabelColor)); } }
        public Velroren.Production.Ofm.Common.Models.OfmFont Font
        {
            get { return OfmGrid.Font; }
            set
            {
                OfmGrid.Font = value;
                OnPropertyChanged("Font");
            }
        }

        public Velroren.Production.Ofm.Common.Models.OfmFont LabelFont
        {
            get { return OfmGrid.LabelFont; }
            set
            {
                OfmGrid.LabelFont = value;
                OnPropertyChanged("LabelFont");
            }
        }

        /// <summary>
        /// Each concrete grid implements this to build the widget model for the named entity.
        /// </summary>
        public abstract WidgetModel CreateWidgetModel(string entityName);
    }
}
