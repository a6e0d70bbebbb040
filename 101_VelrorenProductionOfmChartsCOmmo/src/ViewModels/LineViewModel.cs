/*
 * Wraps a Line model for binding, exposing its visibility, thickness and colour, with the colour
 * held as a brush. PopulateModelToViewModel copies the model's values into the properties,
 * assigning only those that differ, so unchanged values raise no notification.
 * PopulateVmToModelTranslationDictionary registers one action per property name that writes the
 * matching backing field back onto the model. The Color setter also writes straight to the model,
 * independently of those actions.
 */
using System.Runtime.Caching;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// ViewModel for line
    /// </summary>
    public class LineViewModel : OfmViewModelBase
    {
        #region Fields
        /// <summary>
        /// Cached brush; the Color getter may return a fresh brush built from the model instead of
        /// this one.
        /// </summary>
        private SolidColorBrush _color;
        private bool _isVisible;
        private int _thickness;
        #endregion Fields
        #region Properties

        /// <summary>
        /// Line visibility
        /// </summary>
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }
        /// <summary>
        /// Line color
        /// </summary>
        public SolidColorBrush Color
        {
            get
            {
                Line line = this._ofmModel as Line;
                // When the line's colour differs from the cached brush, or no brush is cached, a new
                // brush built from the line is returned on each read and the cache stays as it is.
                if (line != null && line.Color.ToColor() != _color?.Color)
                {
                    return new SolidColorBrush(line.Color.ToColor());
                }
                return _color;
            }
            set
            {
                var previousValue = _color;
                _color = value;
                var line = this._ofmModel as Line;
                if (line != null && _color != null)
                {
                    // The model is updated here even when the notification below is skipped.
                    line.Color = _color.Color.ToOfmColor();
                }
                // The notification is skipped only when both the old and new brushes are non-null
                // with equal colours. For example, replacing a red brush with another red brush
                // stores it silently, while replacing null with a brush always notifies.
                if (value != null && previousValue != null &&
                    value.Color == previousValue.Color)
                {
                    return;
                }
                OnPropertyChanged(nameof(Color));
            }
        }
        /// <summary>
        /// Line thickness
        /// </summary>
        public int Thickness
        {
            get { return _thickness; }
            set
            {
                _thickness = value;
                OnPropertyChanged(nameof(Thickness));
                // A second property name is raised so bindings to "LineThickness" refresh along
                // with Thickness.
                OnPropertyChanged("LineThickness");
            }
        }
        #endregion Properties
        /// <summary>
        /// Constructor
        /// </summary>
        public LineViewModel(Line model, bool initialize = false) : base(model, initialize)
        {
        }

        #region Class Member Methods
        /// <summary>
        /// This method is responsible for populating model to view model
        /// </summary>
        protected override void PopulateModelToViewModel()
        {
            Line line = this._ofmModel as Line;
            if (line != null)
            {
                if (_isVisible != line.IsVisible)
                {
                    IsVisible = line.IsVisible;
                }
                if (_thickness != line.Thickness)
                {
                    Thickness = line.Thickness;
                }
                // All four channels, alpha included, are compared here, so an alpha-only change in
                // the model replaces the brush.
                if (_color == null ||
                    _color.Color.R != line.Color.R ||
                    _color.Color.G != line.Color.G ||
                    _color.Color.B != line.Color.B ||
                    _color.Color.A != line.Color.A)
                {
                    Color = new SolidColorBrush(line.Color.ToColor());
                }
            }
        }
        /// <summary>
        /// This method is responsible for populating view model to model
        /// </summary>
        protected override void PopulateVmToModelTranslationDictionary()
        {
            Line model = this._ofmModel as Line;
            // When the model is not a Line, no actions are registered.
            if (model == null)
            {
                return;
            }
            // Each action reads the backing field when it runs, not when it is registered, so it
            // writes whatever value is current at that time.
            vmToModelTranslationDictionary[nameof(IsVisible)] = () =>
            {
                if (!model.IsVisible.Equals(_isVisible))
                {
                    model.IsVisible = _isVisible;
                }
            };
            vmToModelTranslationDictionary[nameof(Color)] = () =>
            {
                // Nothing is written when either the brush or the model colour is null.
                if (_color != null && model.Color != null)
                {
                    // Only red, green and blue are compared and copied, so an alpha-only
                    // difference is never pushed to the model. The new OfmColor is built without
                    // alpha.
                    if (_color.Color.R != model.Color.R || _color.Color.G != model.Color.G || _color.Color.B != model.Color.B)
                    {
                        model.Color = new Api.PlugIn.OfmColor(_color.Color.R, _color.Color.G, _color.Color.B);
                    }
                }
            };
            vmToModelTranslationDictionary[nameof(Thickness)] = () =>
            {
                // The model's thickness is assigned only when it differs from the field.
                if (!model.Thickness.Equals(_thickness))
                {
                    model.Thickness = _thickness;
                }
            };
        }
        #endregion Class Member Methods
    }
}
