/*
 * Models one point drawn on the map: its coordinates and offsets, its look (radius, fill and
 * shape), the entity or shapefile record behind it, and the analysis results and label segments
 * attached to it. Four constructors build a bare point, an entity point, a point linked to a
 * parent location, and a shapefile point. Each constructor creates empty variable-segment, entity
 * and label lists and an empty ChartByResult dictionary, and sets SizeBy and ColorBy to NaN. Only
 * Offset, Radius, EntityName and IsSelected raise PropertyChanged. Dispose drops the held
 * references, which leaves the lists null.
 */
using Color = System.Windows.Media.Color;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Maps;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Mapping.Builder;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.Shape;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Annotations;
using Velroren.Production.Ofm.Common.Extensions;


namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    public class GeoPoint : INotifyPropertyChanged, ISelectableEntity, IDisposable
    {
       
        #region Public Fields

        /// <summary>
        /// A mutable static shared by all points. Color is a struct, so each constructor copies the
        /// current value into Fill, and a change to it affects only points created afterwards.
        /// </summary>
        public static Color DefaultColor = Colors.Blue;

        #endregion


        #region ctor

        /// <summary>
        /// Read from OfmServices on every access. Only the parent-point constructor uses it, to
        /// look up the parent entity's colour.
        /// </summary>
        protected static IWorkspaceFacade WorkspaceService => OfmServices.WorkspaceFacade;

        /// <summary>
        /// NaN compares unequal to every number, itself included, so checks on SizeBy or ColorBy
        /// need double.IsNaN rather than ==.
        /// </summary>
        public GeoPoint()
        {
            Radius = 10;
            Fill = DefaultColor;
            Shape = GeoShape.WellSymbol;
            VariableSegments = new List<VariableSegmentData>();
            Entities = new List<Tuple<Entity, Color>>();
            _labelSegments = new List<GeoLabelViewModel>();
            SizeBy = Double.NaN;
            ColorBy = Double.NaN;
            ChartByResult = new Dictionary<string, AnalysisResult>();
        }

        /// <summary>
        /// categoryValueName is optional and stays null when omitted, while the parent and
        /// shapefile constructors fix it to "Completion".
        /// </summary>
        public GeoPoint(string name, double x, double y, DateTime date, string entityName, Entity entity = null,
            string categoryValueName = null)
        {
            Name = name;
            Y = y;
            X = x;
            Date = date;
            Radius = 10;
            Fill = DefaultColor;
            Shape = GeoShape.WellSymbol;
            EntityName = entityName;
            VariableSegments = new List<VariableSegmentData>();
            Entities = new List<Tuple<Entity, Color>>();
            _labelSegments = new List<GeoLabelViewModel>();
            Entity = entity;
            CategoryValueName = categoryValueName;
            SizeBy = Double.NaN;
            ColorBy = Double.NaN;
            ChartByResult = new Dictionary<string, AnalysisResult>();
        }

        public GeoPoint(string name, double x, double y, DateTime date, string entityName, Entity entity,
            Entity parentEntity, double parentX, double parentY)
        {
            Name = name;
            Y = y;
            X = x;
            // The parent's position and colour are captured once as values. parentEntity serves
            // only this colour lookup, and ParentEntity stays unset.
            ParentPoint =
                new GeoPointParent(new Point(parentX, parentY), WorkspaceService.EntityColor(parentEntity).ToColor());
            Date = date;
            Radius = 10;
            Fill = DefaultColor;
            Shape = GeoShape.WellSymbol;
            EntityName = entityName;
            VariableSegments = new List<VariableSegmentData>();
            Entities = new List<Tuple<Entity, Color>>();
            _labelSegments = new List<GeoLabelViewModel>();
            Entity = entity;
            CategoryValueName = "Completion";
            SizeBy = Double.NaN;
            ColorBy = Double.NaN;
            ChartByResult = new Dictionary<string, AnalysisResult>();
        }

        /// <summary>
        /// Shapefile points get a Circle shape instead of WellSymbol, and no name, date, entity or
        /// entity name is set.
        /// </summary>
        public GeoPoint(double x, double y, ShapefileRecord record)
        {
            Y = y;
            X = x;
            Radius = 10;
            Fill = DefaultColor;
            Shape = GeoShape.Circle;
            Record = record;
            VariableSegments = new List<VariableSegmentData>();
            Entities = new List<Tuple<Entity, Color>>();
            _labelSegments = new List<GeoLabelViewModel>();
            CategoryValueName = "Completion";
            SizeBy = Double.NaN;
            ColorBy = Double.NaN;
            ChartByResult = new Dictionary<string, AnalysisResult>();
        }

        #endregion

        #region Public Properties

        public double X { get; set; }
        public double Y { get; set; }
        public GeoPointParent ParentPoint { get; set; }

        private Point _offset;

        public Point Offset
        {
            get { return _offset; }
            // Raises PropertyChanged only when the new Point differs from the stored one in either
            // coordinate.
            set
            {
                if (_offset == value)
                    return;
                _offset = value;
                OnPropertyChanged();
            }
        }

        public string Name { get; set; }

        private int _radius;

        public int Radius
        {
            get { return _radius; }
            // Raises PropertyChanged on every set, even when the value is unchanged. RadiusNoEvent
            // changes the size without notifying.
            set
            {
                _radius = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A write-only path to the same _radius field, so subscribers keep the old size until the
        /// next Radius set.
        /// </summary>
        public int RadiusNoEvent
        {
            set { _radius = value; }
        }

        public Color Fill { get; set; }

        public GeoShape Shape { get; set; }

        public ShapefileRecord Record { get; set; }

        public double SizeBy { get; set; }

        public double ColorBy { get; set; }

        public DateTime Date { get; set; }

        public List<VariableSegmentData> VariableSegments { get; set; }

        public List<ContainerVariableViewModel> Variables { get; set; }

        public List<Tuple<Entity, Color>> Entities { get; set; }

        public bool IsChartByEntity { get; set; }

        public bool IsTopEntity { get; set; }

        public AnalysisDataFactory DataFactory { get; set; }

        /// <summary>
        /// Kept apart from Offset; setting it raises no notification.
        /// </summary>
        internal Point OverlapOffset { get; set; }

        private string _entityName;

        public string EntityName
        {
            get { return _entityName; }
            // Unlike Offset and IsSelected, this setter notifies on every assignment without
            // comparing values.
            set
            {
                _entityName = value;
                OnPropertyChanged();
            }
        }

        public string CategoryValueName { get; set; }
        public string ShapeByCategory { get; set; }
        public string ColorByCategory { get; set; }

        public string SymbolLabel { get; set; }

        public bool LockColor { get; set; }

        public bool IsVirtualPoint { get; set; }

        public Entity Entity { get; set; }

        public Entity ParentEntity { get; set; }

        public IList<GeoSeriesInfo> LabelList { get; set; }

        public DateTime MinDate { get; set; }

        public DateTime MaxDate { get; set; }

        private bool _isSelected;

        public bool IsSelected
        {
            get { return _isSelected; }
            // Guarded like Offset, so assigning the current selection state raises nothing.
            set
            {
                if (_isSelected == value)
                    return;
                _isSelected = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Null items are skipped, so LabelSegments holds no nulls. Dispose sets the backing list
        /// to null, so calls must come before Dispose.
        /// </summary>
        public void AddLabelSegment(GeoLabelViewModel item)
        {
            if (item == null)
                return;
            _labelSegments.Add(item);
        }


        /// <summary>
        /// Returns the live backing list typed as IEnumerable, not a copy; it is null after
        /// Dispose.
        /// </summary>
        public IEnumerable<GeoLabelViewModel> LabelSegments => _labelSegments;

        #endregion

        #region Backing Fields

        private List<GeoLabelViewModel> _labelSegments;

        #endregion

       

        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so setters pass no argument. With
        /// no subscribers, the null-conditional makes the call do nothing.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Nulls the references the point holds but leaves PropertyChanged subscribers attached.
        /// Members that touch the lists cannot be used afterwards.
        /// </summary>
        public void Dispose()
        {
            Entities = null;
            Entity = null;
            LabelList = null;
            Variables = null;

            Record = null;
            ParentPoint = null;
            Variables = null;
            VariableSegments = null;
            _labelSegments = null;
            ColorByResult = null;
            SizeByResult = null;
            ChartByResult = null;
        }

        #endregion

        #region Properties
        public AnalysisResult ColorByResult { get; set; }

        public AnalysisResult SizeByResult { get; set; }

        /// <summary>
        /// Every constructor sets this to an empty dictionary, while ColorByResult and SizeByResult
        /// start as null.
        /// </summary>
        public Dictionary<string, AnalysisResult> ChartByResult { get; set; }
        #endregion

    }
}
