/*
 * Holds everything needed to draw and label one item of a geo series: its point, its series view
 * model, titles, tooltip rows, tooltip column flags and headers, and lists of point lists. Every
 * setter raises PropertyChanged so bindings refresh. The object listens to PropertyChanged on both
 * the point and the view model, and turns changes of Offset, Radius or EditRadius into a
 * "Transform" notification. Transform is then recomputed on read from the current point, radius
 * and chart type, so it is never stored.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Mapping.Interface;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Annotations;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    public class GeoSeriesInfo : INotifyPropertyChanged
    {
        #region privates

        /// <summary>
        /// While set, this point has GeoPointBackingFieldOnPropertyChanged attached; the GeoPoint
        /// setter keeps that pairing.
        /// </summary>
        private GeoPoint geoPointBackingField;
        /// <summary>
        /// While set, this view model has the same handler attached as the point, so its EditRadius
        /// changes also reach Transform.
        /// </summary>
        private IGeoSeriesViewModel viewModelBackingField;
        private string titleBackingField;
        private string categoryTitleBackingField;
         
        #endregion

        #region publics
        public GeoPoint GeoPoint
        {
            get { return geoPointBackingField; }
            set
            {
                // Detaching from the old point first means a replaced point no longer raises
                // Transform here, and its event no longer holds a reference to this object.
                if (geoPointBackingField != null)
                {
                    geoPointBackingField.PropertyChanged -= GeoPointBackingFieldOnPropertyChanged;
                }
                geoPointBackingField = value;
                if (geoPointBackingField != null)
                {
                    geoPointBackingField.PropertyChanged += GeoPointBackingFieldOnPropertyChanged;
                }
                // There is no equality check, so assigning the same point still notifies; it is
                // detached and reattached, leaving one handler.
                OnPropertyChanged();
            }
        }

        public IGeoSeriesViewModel GeoViewModel
        {
            get { return viewModelBackingField; }
            set
            {
                if (viewModelBackingField != null)
                {
                    // Same detach-then-attach order as GeoPoint, using the same handler.
                    viewModelBackingField.PropertyChanged -= GeoPointBackingFieldOnPropertyChanged;
                }
                viewModelBackingField = value;
                if (viewModelBackingField != null)
                {
                    viewModelBackingField.PropertyChanged += GeoPointBackingFieldOnPropertyChanged;
                }
                OnPropertyChanged();
            }
        }

          

        /// <summary>
        /// Only these three names are forwarded, and always as "Transform", because Transform's
        /// getter reads Offset, Radius and EditRadius. Any other change on the point or view model
        /// raises nothing here.
        /// </summary>
        private void GeoPointBackingFieldOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Offset")
            {
                this.OnPropertyChanged("Transform");
            }
            if (e.PropertyName == "Radius")
            {
                this.OnPropertyChanged("Transform");
            }
            if (e.PropertyName == "EditRadius")
            {
                this.OnPropertyChanged("Transform");
            }
        }

        /// <summary>
        /// A new TranslateTransform is built on every read, so a binding gets the current position
        /// once a "Transform" notification fires.
        /// </summary>
        public TranslateTransform Transform
        {
            get
            {
                if (this.GeoPoint == null)
                {
                    return null;
                }
                // The point's own radius is used unless a bubble view model overrides it below.
                double r = this.GeoPoint.Radius;
                GeoBubbleSeriesViewModel bubbleModel = this.GeoViewModel as GeoBubbleSeriesViewModel;
                if (bubbleModel != null)
                {
                    // In a bubble series, only the Point chart type keeps the point radius; every
                    // other type uses the shared EditRadius. Example: Offset (100, 50), Radius 5,
                    // EditRadius 20 gives Y = 50 + 5 + 30 = 85 for Point and 50 + 20 + 30 = 100
                    // otherwise, with X = 100 in both.
                    r = bubbleModel.ChartType == GeoChartType.Point ? this.GeoPoint.Radius : bubbleModel.EditRadius;
                }
                return new TranslateTransform()
                {
                    X = this.GeoPoint.Offset.X,
                    Y = this.GeoPoint.Offset.Y + r + 30
                };
            }
        }


        public string Title
        {
            get { return titleBackingField; }
            set
            {
                // Strings are compared by value here, so assigning equal text raises no event.
                if (Equals(titleBackingField, value))
                {
                    return;
                }
                titleBackingField = value;
                OnPropertyChanged();
                
            }
        }

        public string CategoryTitle
        {
            get { return categoryTitleBackingField; }
            set
            {
                if (Equals(categoryTitleBackingField, value))
                {
                    return;
                }
                categoryTitleBackingField = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts as an empty collection. Replacing it is reported by InfoList; adding or removing
        /// items is reported by the collection itself.
        /// </summary>
        private ObservableCollection<GeoTooltipItem> _infoListBackingField = new ObservableCollection<GeoTooltipItem>();

        public ObservableCollection<GeoTooltipItem> InfoList
        {
            get { return _infoListBackingField; }
            set
            {
                if (Equals(_infoListBackingField, value))
                {
                    return;
                }
                _infoListBackingField = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This flag and HasPercentColumn start true; HasEntityColumn starts false.
        /// </summary>
        private bool hasValueColumnBackingField = true;

        public bool HasValueColumn
        {
            get { return hasValueColumnBackingField; }
            set
            {
                if (Equals(hasValueColumnBackingField, value))
                {
                    return;
                }
                hasValueColumnBackingField = value;
                OnPropertyChanged();
            }
        }

        private bool hasPercentColumnBackingField = true;

        public bool HasPercentColumn
        {
            get { return hasPercentColumnBackingField; }
            set
            {
                if (Equals(hasPercentColumnBackingField, value))
                {
                    return;
                }
                hasPercentColumnBackingField = value;
                OnPropertyChanged();
            }
        }

        private bool hasEntityColumnBackingField;

        public bool HasEntityColumn
        {
            get { return hasEntityColumnBackingField; }
            set
            {
                if (Equals(hasEntityColumnBackingField, value))
                {
                    return;
                }
                hasEntityColumnBackingField = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// These three headers start with fixed English text until a caller sets them.
        /// </summary>
        private string shapeHeaderBackingField = "Symbol";

        public string ShapeHeader
        {
            get { return shapeHeaderBackingField; }
            set
            {
                if (Equals(shapeHeaderBackingField, value))
                {
                    return;
                }
                shapeHeaderBackingField = value;
                OnPropertyChanged();
            }
        }

        private string descriptionHeaderBackingField = "Description";

        public string DescriptionHeader
        {
            get { return descriptionHeaderBackingField; }
            set
            {
                if (Equals(descriptionHeaderBackingField, value))
                {
                    return;
                }
                descriptionHeaderBackingField = value;
                OnPropertyChanged();
            }
        }

        private string entityHeaderBackingField = "Entity";

        public string EntityHeader
        {
            get { return entityHeaderBackingField; }
            set
            {
                if (Equals(entityHeaderBackingField, value))
                {
                    return;
                }
                entityHeaderBackingField = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The inner lists are plain List objects, so editing them in place raises nothing; a
        /// caller must assign Points again to notify.
        /// </summary>
        private List<List<Point>> pointsBackingField =new List<List<Point>>();

        public List<List<Point>> Points
        {
            get { return pointsBackingField; }
            set
            {
                // Unlike the other setters, there is no equality check, so any assignment
                // notifies.
                pointsBackingField = value;
                OnPropertyChanged();
            }
        }

        
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
