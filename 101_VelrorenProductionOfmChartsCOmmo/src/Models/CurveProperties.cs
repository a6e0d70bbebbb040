/*
 * Holds the drawing style of one chart curve: line type, thickness and color, marker type, size,
 * fill and border color, and whether the curve is visible. Each style value is a compound object
 * with a default part and a custom part. Its setter moves a change subscription from the old
 * object to the new one, and a small forwarding handler re-raises any edit inside that object as a
 * change of the owning property. All values are read and written through the base class's
 * GetPropertyValue and SetPropertyValue, and CreateOfmType registers them for the properties pane.
 */
using System.ComponentModel;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Testing.Attributes;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// Configuration of the curves style attributes and its default settings
    /// </summary>
    public class CurveProperties : AnalysisProperty<CurveProperties>, IPersistableCurveModel
    {
        /// <summary>
        /// Gives every new style matching default and custom parts: a solid line, thickness 1, gray
        /// line color and marker type "None". The marker size and the marker colors are left unset
        /// here, and their setters accept null as either the old or the new value.
        /// </summary>
        public CurveProperties()
        {
            IsDefaultCurveStyle = true;
            CLineType = new OfmCompoundValue<string>{DefaultValue = OfmLineType.Solid.ToString(), CustomValue = OfmLineType.Solid.ToString()};
            CLineThickness = new OfmCompoundValue<double> { DefaultValue = 1, CustomValue = 1 };
            CLineColor = new OfmCompoundColor { DefaultColor = System.Windows.Media.Colors.Gray.ToOfmColor(), CustomColor = System.Windows.Media.Colors.Gray.ToOfmColor() };
            CMarkerType = new OfmCompoundValue<string> { DefaultValue = "None", CustomValue = "None" };
            // A fresh GUID string is made for each instance, so two separately created styles
            // never share an Id, while Key starts as an empty string.
            Id = System.Guid.NewGuid().ToString();
            Key = string.Empty;
            IsCurveVisible = true;
        }

        public string Id
        {
            get { return GetPropertyValue<string>();}
            set { SetPropertyValue(value);}
        }

        public string Key
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }


        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool IsDefaultCurveStyle
        {
            get { return GetPropertyValue<bool>();}
            set { SetPropertyValue(value); }
        }


  
        [DefaultSetup(Default = true, HasPropertyChanged = true)]
        public bool IsCurveVisible { get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

       
        /// <summary>
        /// Every compound property below uses the same setter pattern: detach the forwarding
        /// handler from the current object, store the new one, then attach the handler to it.
        /// Without the detach, a replaced object would keep raising CLineType changes on this
        /// instance. Without the attach, edits inside the new object would not notify listeners of
        /// this property.
        /// </summary>
        [DefaultSetup(Default = typeof(OfmCompoundValue<string>), HasPropertyChanged = true)]
        public OfmCompoundValue<string> CLineType
        {
            get { return GetPropertyValue<OfmCompoundValue<string>>(); }
            set
            {
                // The old value has to be read before SetPropertyValue replaces it, or the
                // reference needed to unsubscribe is lost. When there is no current object, the
                // check skips the unsubscribe.
                if (CLineType != null) 
                    CLineType.PropertyChanged -= LineTypeOnPropertyChanged;
                SetPropertyValue(value);
                // A null value is stored without a handler, so a later assignment simply skips the
                // detach.
                if (value != null) 
                    value.PropertyChanged +=LineTypeOnPropertyChanged;
            }
        }

        [DefaultSetup(Default = typeof(OfmCompoundValue<string>), HasPropertyChanged = true)]
        public OfmCompoundValue<string> CMarkerType
        {
            get { return GetPropertyValue<OfmCompoundValue<string>>(); }
            set
            {
                if (CMarkerType != null) 
                    CMarkerType.PropertyChanged -= MarkerTypeOnPropertyChanged;
                SetPropertyValue(value);
                if (value != null) 
                    value.PropertyChanged += MarkerTypeOnPropertyChanged;
            }
        }

        /// <summary>
        /// Unlike the line properties, this one has no DefaultSetup attribute and is not
        /// initialized in the constructor. It still uses the same detach, store and attach setter.
        /// </summary>
        public OfmCompoundValue<double> CMarkerSize
        {
            get { return GetPropertyValue<OfmCompoundValue<double>>(); }
            set
            {
                if (CMarkerSize != null) 
                    CMarkerSize.PropertyChanged -= MarkerSizeOnPropertyChanged;
                SetPropertyValue(value);
                if (value != null) 
                    value.PropertyChanged += MarkerSizeOnPropertyChanged;
            }
        }

        [DefaultSetup(Default = typeof(OfmCompoundValue<double>), HasPropertyChanged = true)]
        public OfmCompoundValue<double> CLineThickness
        {
            get { return GetPropertyValue<OfmCompoundValue<double>>(); }
            set
            {
                if (CLineThickness != null) 
                    CLineThickness.PropertyChanged -= LineThicknessOnPropertyChanged;
                SetPropertyValue(value);
                if (value != null) 
                    value.PropertyChanged += LineThicknessOnPropertyChanged;
            }
        }

        [DefaultSetup(Default = typeof(OfmCompoundColor), HasPropertyChanged = true)]
        public OfmCompoundColor CLineColor
        {
            get { return GetPropertyValue<OfmCompoundColor>(); }
            set
            {
                if (CLineColor != null) 
                    CLineColor.PropertyChanged -= LineColorOnPropertyChanged;
                SetPropertyValue(value);
                if (value != null) 
                    value.PropertyChanged += LineColorOnPropertyChanged;
            }
        }

        public OfmCompoundColor CMarkerColor
        {
            get { return GetPropertyValue<OfmCompoundColor>(); }
            set
            {
                if (CMarkerColor != null) 
                    CMarkerColor.PropertyChanged -= MarkerColorOnPropertyChanged;
                SetPropertyValue(value);
                if (value != null) 
                    value.PropertyChanged += MarkerColorOnPropertyChanged;
            }
        }

        public OfmCompoundColor CMarkerBorderColor
        {
            get { return GetPropertyValue<OfmCompoundColor>(); }
            set
            {
                if (CMarkerBorderColor != null) 
                    CMarkerBorderColor.PropertyChanged -= MarkerBorderColorOnPropertyChanged;
                SetPropertyValue(value);
                if (value != null) 
                    value.PropertyChanged += MarkerBorderColorOnPropertyChanged;
            }
        }



        /// <summary>
        /// Each forwarding handler ignores the sender and the inner property name and reports the
        /// whole owning property as changed, so listeners re-read the compound object instead of
        /// one of its parts. For example, any PropertyChanged raised by the object held in
        /// CLineType reaches this handler and is raised again here as a change named "CLineType".
        /// </summary>
        private void LineTypeOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("CLineType");
        }

        private void MarkerTypeOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("CMarkerType");
        }

        private void LineThicknessOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("CLineThickness");
        }

        private void LineColorOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("CLineColor");
        }
        
        private void MarkerSizeOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("CMarkerSize");
        }

        private void MarkerColorOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("CMarkerColor");
        }

        private void MarkerBorderColorOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("CMarkerBorderColor");
        }

        /// <summary>
        /// Registers eleven properties, each shown in the properties pane and hidden from the
        /// ribbon. Key alone is registered with an extra "Id" argument to AddProperty.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
          
            typeBuilder.AddProperty(this, x => x.IsDefaultCurveStyle).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CLineType).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CLineThickness).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CLineColor).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CMarkerType).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CMarkerSize).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CMarkerColor).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CMarkerBorderColor).SetShowInPropertiesPane().SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.Id).SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Key, "Id").SetShowInPropertiesPane().SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsCurveVisible).SetShowInPropertiesPane().SetShowInRibbon(false);
        }
    }
}
