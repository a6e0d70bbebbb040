/*
 * Wraps a chart area definition as a tree item for the chart editor. The constructor hooks the
 * area's dispose-request event and a property-change subscription, then calls Refresh. Children
 * are built lazily from the area and its parts, then cached. Selection is read from and written to
 * the area, and only the area's SelectedNodes change is passed on as this item's own change
 * notification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Tree;

namespace Velroren.Production.Engineering.UI.Chart
{
    /// <summary>
    /// A view model for a Chart area.  The DataSource must be a ChartAreaDefinition.
    /// </summary>
    public class ChartAreaEditorViewModel : TreeItemViewModel
    {
        #region Fields
        /// <summary>
        /// Stays null when the constructor gets a null area, so Title and IsEditorReadOnly fall
        /// back to the caption string and false.
        /// </summary>
        ChartAreaDefinition _area;
        /// <summary>
        /// Child cache, filled on the first GetChildNodesInternal call and kept after that, so
        /// later changes to the area's axes are not picked up by that method.
        /// </summary>
        List<object> _children;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public ChartAreaEditorViewModel(ChartAreaDefinition area) : base(null, area, false)
        {
            if(area != null)
            {
                // Lets the area ask this view model to dispose itself; Dispose(bool) removes this
                // handler again.
                area.DisposeNotificationRequest += this.Area_DisposeNotificationRequest;
                _area = area;
            }
            // monitor any changes
            this.RegisterSubscription(new NotifyPropertyChangedSubscription(area, OnAreaPropertyChanged, false));
            Refresh();
        }
        #endregion

        #region Properties
        override public String Title { get { return _area?.EditorTitle ?? CoreStrings.Caption_ChartEdit; } }

        public Boolean IsEditorReadOnly { get { return _area?.IsEditorReadOnly ?? false; } }

        /// <summary>
        /// Reads straight from the area; the matching change notification comes from
        /// OnAreaPropertyChanged.
        /// </summary>
        public override INavigatorNode[] SelectedNodes => ((ChartAreaDefinition)DataSource).SelectedNodes;
        #endregion

        #region Methods
        public override void SetSelectedNodes(params INavigatorNode[] nodes)
        {
            ((ChartAreaDefinition)DataSource).SetSelectedNodes(nodes);
        }

        protected override IEnumerable GetChildNodesInternal()
        {
            if(_children!=null)
            {
                return _children;
            }
            List<Object> items = new List<Object>();
            if(this.DataSource is ChartAreaDefinition)
            {
                ChartAreaDefinition chart = (ChartAreaDefinition)this.DataSource;
                if(chart!=null)
                {
                    // The area itself is the first child, followed by header, footer, legend and
                    // the kept axes.
                    items.Add(chart);
                    items.Add(chart.Header);
                    items.Add(chart.Footer);
                    items.Add(chart.Legend);
                    foreach(AxisDefinition axis in chart.Axes)
                    {
                        // A left axis is always listed, but a bottom axis with no associated
                        // series is left out.
                        if(axis.Alignment!=AxisPosition.Bottom || axis.AssociatedSeries.Any())
                        {
                            items.Add(axis);
                        }
                    }
                }
            }
            _children=items;
            return _children;
        }
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                ChartAreaDefinition chart = this.DataSource as ChartAreaDefinition;
                if(chart!=null)
                {
                    chart.DisposeNotificationRequest-=this.Area_DisposeNotificationRequest;
                }
                if(_children!=null)
                {
                    // The list is emptied but the field keeps its reference, so a later
                    // GetChildNodesInternal call returns an empty list instead of rebuilding it.
                    _children.Clear();
                }
            }
            base.Dispose(disposing);
        }

        void Area_DisposeNotificationRequest(object sender, EventArgs e)
        {
            // Runs the inherited public Dispose when the area raises its dispose request.
            base.Dispose();
        }

        void OnAreaPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other property names from the area are ignored.
            if(e.PropertyName=="SelectedNodes")
            {
                OnPropertyChanged("SelectedNodes");
            }
        }
        #endregion
    }
}
