/*
 * Holds the settings of one chart curve in the base class's named property store through
 * GetPropertyValue and SetPropertyValue, and registers each of them with an OfmTypeBuilder, hidden
 * from the properties pane and the ribbon. Line and marker styling lives in compound objects:
 * CLineType, CLineThickness, CMarkerSize and three compound colors. Each compound setter moves
 * this curve's handler from the old object to the new one, and the handler re-raises inner changes
 * under the compound property's own name. An older set of flat properties is still initialised and
 * registered, and the PropertyChanged handler copies thickness and line color from those into the
 * compound values. The constructor sets the flat defaults before it creates the compound objects,
 * and it subscribes to its own PropertyChanged event last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Testing.Attributes;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
	/// <summary>
	/// No property here has a backing field: every value is read and written through the base store
	/// by a string name, so a getter and its setter only see the same value while both pass the
	/// same string.
	/// </summary>
	public class OfmCurveBase : Line, IPersistableCurveModel
	{
		/// <summary>
		/// Builds a curve with its name shown, markers on, labels hidden and a fresh Id; the order
		/// of the blocks below matters, as the notes on the legacy initialisation and on the final
		/// subscription explain.
		/// </summary>
		public OfmCurveBase()
		{
			ColorTransparency = 1.0;
			IsVisible = true;
			ShowCurveName = true;
			DisplayTitle = string.Empty;
			IsDefaultSeriesLabelColor = true;

			ShowMarker = true;
			SpaceLabels = true;
			ShowLabels = false;
			IsCreatedWithCurrentEntity = false;
			// The label object exists from the start but is hidden, so a freshly built curve
			// already has a SeriesLabel to read.
			SeriesLabel = new OfmTextBox { IsVisible = false };
			LabelPosition = "Inside";
			// Each new instance gets its own GUID string, so two curves built one after another
			// have different Ids.
			Id = Guid.NewGuid().ToString();
			// Stored as the enum's name string rather than the enum value itself.
			SeriesType = OfmSeriesType.Default.ToString();
			BarCount = 10;
			IsExpanded = false;

			// Runs while the compound values are still unset and before the handler is attached,
			// so assigning Thickness 0 or Color here cannot reach CLineThickness or CLineColor.
			InitializeObsoletePropertiesForSeraliationCompatibility();

			IsDefaultCurveStyle = true;
			IsCurveVisible = true;
			// Defaults are enum names produced by ToString, so CLineType's default is one of the
			// strings that LineTypeValues lists.
			CLineType = new OfmCompoundValue<string>() { DefaultValue = OfmLineType.SolidLine.ToString() };
			// Thickness and marker size both start with a default of 1, and no custom value is set
			// here.
			CLineThickness = new OfmCompoundValue<double>() { DefaultValue = 1 };
			CMarkerSize = new OfmCompoundValue<double>() { DefaultValue = 1 };
			CLineColor = new OfmCompoundColor();
			CMarkerColor = new OfmCompoundColor();
			CMarkerBorderColor = new OfmCompoundColor();
			CMarkerType = new OfmCompoundValue<string>() { DefaultValue = MarkerType.None.ToString() };
			Key = string.Empty; ;
			// Subscribed last: by this point CLineThickness and CLineColor exist, so the handler
			// can write into them, and none of the constructor's own assignments above pass
			// through it.
			PropertyChanged += OnPropertyChanged;

		}

		/// <summary>
		/// Fills the entity naming fields from an identifier. With a null identifier, CurrentName,
		/// CategoryName and CategoryType keep what the parameterless constructor left; VariableName
		/// is assigned in every case, even when it is null.
		/// </summary>
		public OfmCurveBase(EntityIdentifier identifier, string variableName)
			: this()
		{
			if (identifier != null)
			{
				CurrentName = identifier.EntityName;
				CategoryName = identifier.CategoryValueName;
				CategoryType = identifier.CategoryTypeName;
			}
			VariableName = variableName;
		}

		/// <summary>
		/// Bridges the older flat thickness and color properties into the compound values. Each
		/// case has a guard that skips a thickness of 0 or a null color, and 0 is the thickness the
		/// legacy initialiser sets. Example: setting Thickness to 2 stores 2 as
		/// CLineThickness.DefaultValue, while setting it to 0 leaves the compound untouched. Other
		/// legacy names, such as LineType or MarkerSize, fall through the switch with no effect.
		/// </summary>
		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				// Only the change to false is forwarded; setting IsDefaultThickness back to true
				// does not set CLineThickness.IsDefaultValue again.
				case "IsDefaultThickness":
					if (IsDefaultThickness)
						{ return; }
					CLineThickness.IsDefaultValue = false;
					break;
				case "Thickness":
					if (Thickness == 0)
						{ return; }
					CLineThickness.DefaultValue = Thickness;
					break;
				// A nonzero custom thickness becomes the compound's custom value; CLineThickness's
				// default value is left unchanged.
				case "CustomThickness":
					if (CustomThickness == 0)
						{ return; }
					CLineThickness.CustomValue = CustomThickness;
					break;
				// Color comes from the base class; a value that is not null becomes the custom
				// color of CLineColor.
				case "Color":
					if (Color == null)
						{ return; }
					CLineColor.CustomColor = Color;
					break;
			}
		}


		/// <summary>
		/// Id and Key are separate stored values: the constructor gives Id a GUID but sets Key to
		/// an empty string.
		/// </summary>
		public string Id
		{
			get { return GetPropertyValue<string>("Id"); }
			set { SetPropertyValue<string>(value, "Id"); }
		}

		public string Key
		{
			get
			{
				return GetPropertyValue<string>("Key");
			}
			set
			{
				SetPropertyValue<string>(value, "Key");
			}
		}

		/// <summary>
		/// Starts at 1.0 in the constructor.
		/// </summary>
		public double ColorTransparency
		{
			get { return GetPropertyValue<double>("ColorTransparency"); }
			set { SetPropertyValue<double>(value, "ColorTransparency"); }
		}


		public bool ShowMarker
		{
			get { return GetPropertyValue<bool>("ShowMarker"); }
			set { SetPropertyValue<bool>(value, "ShowMarker"); }
		}


		public bool IsDefaultThickness
		{
			get { return GetPropertyValue<bool>("IsDefaultThickness"); }
			set { SetPropertyValue<bool>(value, "IsDefaultThickness"); }
		}

		public bool IsCustomInitialized
		{
			get { return GetPropertyValue<bool>("IsCustomInitialized"); }
			set { SetPropertyValue<bool>(value, "IsCustomInitialized"); }
		}

		public int PointSize
		{
			get { return GetPropertyValue<int>("PointSize"); }
			set { SetPropertyValue<int>(value, "PointSize"); }
		}

		/// <summary>
		/// VariableName, CategoryName, CurrentName and CategoryType describe the plotted data; the
		/// second constructor fills the last three from an EntityIdentifier's EntityName,
		/// CategoryValueName and CategoryTypeName.
		/// </summary>
		public string VariableName
		{
			get { return GetPropertyValue<string>("VariableName"); }
			set { SetPropertyValue<string>(value, "VariableName"); }
		}

		public string CategoryName
		{
			get { return GetPropertyValue<string>("CategoryName"); }
			set { SetPropertyValue<string>(value, "CategoryName"); }
		}


		public string CurrentName
		{
			get { return GetPropertyValue<string>("CurrentName"); }
			set { SetPropertyValue<string>(value, "CurrentName"); }
		}


		public string CategoryType
		{
			get { return GetPropertyValue<string>("CategoryType"); }
			set { SetPropertyValue<string>(value, "CategoryType"); }
		}


		public bool ShowCurveName
		{
			get { return GetPropertyValue<bool>("ShowCurveName"); }
			set { SetPropertyValue<bool>(value, "ShowCurveName"); }
		}


		public string DisplayTitle
		{
			get { return GetPropertyValue<string>("DisplayTitle"); }
			set { SetPropertyValue<string>(value, "DisplayTitle"); }
		}

		public bool IsCreatedWithCurrentEntity
		{
			get { return GetPropertyValue<bool>("IsCreatedWithCurrentEntity"); }
			set { SetPropertyValue<bool>(value, "IsCreatedWithCurrentEntity"); }
		}


		public string SeriesType
		{
			get { return GetPropertyValue<string>("SeriesType"); }
			set { SetPropertyValue<string>(value, "SeriesType"); }
		}


		public bool IsAreaChart
		{
			get { return GetPropertyValue<bool>("IsAreaChart"); }
			set { SetPropertyValue<bool>(value, "IsAreaChart"); }
		}

		/// <summary>
		/// Built again from the enum on every read, so a member added to OfmLineType appears here
		/// with no other change; Enum.GetNames returns the names sorted by their underlying values.
		/// </summary>
		public IEnumerable<string> LineTypeValues
		{
			get { return Enum.GetNames(typeof(OfmLineType)); }
		}

		/// <summary>
		/// Built the same way as LineTypeValues, from the names of OfmPointType.
		/// </summary>
		public IEnumerable<string> PointTypeValues
		{
			get { return Enum.GetNames(typeof(OfmPointType)); }
		}


		/// <summary>
		/// Starts as a hidden OfmTextBox in the constructor; replacing it stores the new object as
		/// it is.
		/// </summary>
		public OfmTextBox SeriesLabel
		{
			get { return GetPropertyValue<OfmTextBox>("SeriesLabel"); }
			set { SetPropertyValue(value, "SeriesLabel"); }
		}

		public bool IsDefaultSeriesLabelColor
		{
			get { return GetPropertyValue<bool>("IsDefaultSeriesLabelColor"); }
			set { SetPropertyValue(value, "IsDefaultSeriesLabelColor"); }
		}

		public string LabelPosition
		{
			get { return GetPropertyValue<string>("LabelPosition"); }
			set { SetPropertyValue(value, "LabelPosition"); }
		}

		/// <summary>
		/// Starts at 10 in the constructor; nothing in this class checks its range.
		/// </summary>
		public int BarCount
		{
			get { return GetPropertyValue<int>("BarCount"); }
			set { SetPropertyValue(value, "BarCount"); }
		}

		public bool IsExpanded
		{
			get { return GetPropertyValue<bool>("IsExpanded"); }
			set { SetPropertyValue(value, "IsExpanded"); }

		}

		/// <summary>
		/// Starts true in the constructor, next to IsDefaultCurveStyle.
		/// </summary>
		public bool IsCurveVisible
		{
			get { return GetPropertyValue<bool>("IsCurveVisible"); }
			set { SetPropertyValue(value, "IsCurveVisible"); }
		}

		/// <summary>
		/// The attribute's Default of true matches the value the constructor assigns.
		/// </summary>
		[DefaultSetup(Default = true, HasPropertyChanged = true)]
		public bool IsDefaultCurveStyle
		{
			get { return GetPropertyValue<bool>("IsDefaultCurveStyle"); }
			set { SetPropertyValue(value, "IsDefaultCurveStyle"); }
		}

		/// <summary>
		/// Every compound setter follows this pattern: read the current object and detach the
		/// forwarding handler, store the new object, then attach the handler to it. Detaching first
		/// stops a replaced object from still raising changes on this curve; a null value is stored
		/// but gets no handler.
		/// </summary>
		[DefaultSetup(Default = typeof(OfmCompoundValue<string>), HasPropertyChanged = true)]
		public OfmCompoundValue<string> CLineType
		{
			get { return GetPropertyValue<OfmCompoundValue<string>>("CLineType"); }
			set
			{
				// The getter still returns the old object here, because the store is only updated
				// on the next line.
				if (CLineType != null) CLineType.PropertyChanged -= LineTypeOnPropertyChanged;
				SetPropertyValue(value, "CLineType");
				if (value != null) value.PropertyChanged += LineTypeOnPropertyChanged;
			}
		}

		[DefaultSetup(Default = typeof(OfmCompoundValue<string>), HasPropertyChanged = true)]
		public OfmCompoundValue<string> CMarkerType
		{
			get { return GetPropertyValue<OfmCompoundValue<string>>("CMarkerType"); }
			set
			{
				if (CMarkerType != null) CMarkerType.PropertyChanged -= MarkerTypeOnPropertyChanged;
				SetPropertyValue(value, "CMarkerType");
				if (value != null) value.PropertyChanged += MarkerTypeOnPropertyChanged;
			}
		}

		/// <summary>
		/// Its default is 1, the same starting default as CLineThickness.
		/// </summary>
		[DefaultSetup(Default = typeof(OfmCompoundValue<double>), HasPropertyChanged = true)]
		public OfmCompoundValue<double> CMarkerSize
		{
			get { return GetPropertyValue<OfmCompoundValue<double>>("CMarkerSize"); }
			set
			{
				if (CMarkerSize != null) CMarkerSize.PropertyChanged -= MarkerSizeOnPropertyChanged;
				SetPropertyValue(value, "CMarkerSize");
				if (value != null) value.PropertyChanged += MarkerSizeOnPropertyChanged;
			}
		}

		[DefaultSetup(Default = typeof(OfmCompoundValue<double>), HasPropertyChanged = true)]
		public OfmCompoundValue<double> CLineThickness
		{
			get { return GetPropertyValue<OfmCompoundValue<double>>("CLineThickness"); }
			set
			{
				if (CLineThickness != null) CLineThickness.PropertyChanged -= LineThicknessOnPropertyChanged;
				SetPropertyValue(value, "CLineThickness");
				if (value != null) value.PropertyChanged += LineThicknessOnPropertyChanged;
			}
		}

		[DefaultSetup(Default = typeof(OfmCompoundColor), HasPropertyChanged = true)]
		public OfmCompoundColor CLineColor
		{
			get { return GetPropertyValue<OfmCompoundColor>("CLineColor"); }
			set
			{
				if (CLineColor != null) CLineColor.PropertyChanged -= LineColorOnPropertyChanged;
				SetPropertyValue(value, "CLineColor");
				if (value != null) value.PropertyChanged += LineColorOnPropertyChanged;
			}
		}

		[DefaultSetup(Default = typeof(OfmCompoundColor), HasPropertyChanged = true)]
		public OfmCompoundColor CMarkerColor
		{
			get { return GetPropertyValue<OfmCompoundColor>("CMarkerColor"); }
			set
			{
				if (CMarkerColor != null) CMarkerColor.PropertyChanged -= MarkerColorOnPropertyChanged;
				SetPropertyValue(value, "CMarkerColor");
				if (value != null) value.PropertyChanged += MarkerColorOnPropertyChanged;
			}
		}

		[DefaultSetup(Default = typeof(OfmCompoundColor), HasPropertyChanged = true)]
		public OfmCompoundColor CMarkerBorderColor
		{
			get { return GetPropertyValue<OfmCompoundColor>("CMarkerBorderColor"); }
			set
			{
				if (CMarkerBorderColor != null) CMarkerBorderColor.PropertyChanged -= MarkerColorOnPropertyChanged;
				SetPropertyValue(value, "CMarkerBorderColor");
				if (value != null) value.PropertyChanged += MarkerColorOnPropertyChanged;
			}
		}
		/// <summary>
		/// Starts false in the constructor, so labels are hidden on a new curve.
		/// </summary>
		public bool ShowLabels
		{
			get { return GetPropertyValue<bool>("ShowLabels"); }
			set { SetPropertyValue<bool>(value, "ShowLabels"); }
		}

		/// <summary>
		/// Starts true in the constructor.
		/// </summary>
		public bool SpaceLabels
		{
			get { return GetPropertyValue<bool>("SpaceLabels"); }
			set { SetPropertyValue<bool>(value, "SpaceLabels"); }
		}

		/// <summary>
		/// Each forwarder re-raises an inner change under the compound property's name, so a
		/// listener on this curve sees, for example, a change to CLineThickness.CustomValue as a
		/// change of CLineThickness. These names are not cases in the PropertyChanged handler, so
		/// forwarding does not loop back into the legacy bridge.
		/// </summary>
		private void LineTypeOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("CLineType");
		}

		private void MarkerTypeOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("CMarkerType");
		}

		private void MarkerSizeOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("CMarkerSize");
		}

		private void LineThicknessOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("CLineThickness");
		}
		private void LineColorOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("CLineColor");
		}
		private void MarkerColorOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("CMarkerColor");
		}

		#region Obsolete Properties

		/// <summary>
		/// Gives every legacy property a known starting value: the IsDefault flags start true,
		/// thicknesses start at 0, marker sizes at NaN and type strings empty. The 0 thickness is
		/// exactly what the handler's guard skips.
		/// </summary>
		private void InitializeObsoletePropertiesForSeraliationCompatibility()
		{
			IsDefaultThickness = true;
			Thickness = 0;
			CustomThickness = 0;
			IsDefaultLineType = true;
			LineType = string.Empty;
			CustomLineType = string.Empty;
			IsDefaultMarkerColor = true;
			// Each color is a separate new OfmColor, so the four legacy colors do not share one
			// object and changing one leaves the others as they are.
			MarkerColor = new OfmColor(0, 255, 255, 255);
			CustomMarkerColor = new OfmColor(0, 255, 255, 255);
			IsDefaultPointType = true;
			PointType = string.Empty;
			CustomPointType = string.Empty;
			IsDefaultMarkerSize = true;
			// NaN rather than 0 marks these sizes, and NaN is not equal to anything, not even NaN,
			// so any check for it needs double.IsNaN and not ==.
			MarkerSize = double.NaN;
			CustomMarkerSize = double.NaN;
			IsDefaultColor = true;
			Color = new OfmColor(0, 255, 255, 255);
			CustomColor = new OfmColor(0, 255, 255, 255);
		}
		/// <summary>
		/// The legacy properties below are plain stored values; of all the legacy names, only
		/// IsDefaultThickness, Thickness, CustomThickness and Color are read by the PropertyChanged
		/// handler.
		/// </summary>
		public bool IsDefaultColor
		{
			get { return GetPropertyValue<bool>("IsDefaultColor"); }
			set { SetPropertyValue(value, "IsDefaultColor"); }
		}

		public OfmColor CustomColor
		{
			get { return GetPropertyValue<OfmColor>("CustomColor"); }
			set { SetPropertyValue(value, "CustomColor"); }
		}

		public bool IsDefaultMarkerSize
		{
			get { return GetPropertyValue<bool>("IsDefaultMarkerSize"); }
			set { SetPropertyValue(value, "IsDefaultMarkerSize"); }
		}

		public double MarkerSize
		{
			get { return GetPropertyValue<double>("MarkerSize"); }
			set { SetPropertyValue(value, "MarkerSize"); }
		}

		public double CustomMarkerSize
		{
			get { return GetPropertyValue<double>("CustomMarkerSize"); }
			set { SetPropertyValue(value, "CustomMarkerSize"); }
		}

		public bool IsDefaultLineType
		{
			get { return GetPropertyValue<bool>("IsDefaultLineType"); }
			set { SetPropertyValue(value, "IsDefaultLineType"); }
		}

		public string LineType
		{
			get { return GetPropertyValue<string>("LineType"); }
			set { SetPropertyValue(value, "LineType"); }
		}

		public string CustomLineType
		{
			get { return GetPropertyValue<string>("CustomLineType"); }
			set { SetPropertyValue(value, "CustomLineType"); }
		}

		public bool IsDefaultPointType
		{
			get { return GetPropertyValue<bool>("IsDefaultPointType"); }
			set { SetPropertyValue(value, "IsDefaultPointType"); }
		}

		public string PointType
		{
			get { return GetPropertyValue<string>("PointType"); }
			set { SetPropertyValue(value, "PointType"); }
		}

		public string CustomPointType
		{
			get { return GetPropertyValue<string>("CustomPointType"); }
			set { SetPropertyValue(value, "CustomPointType"); }
		}

		public bool IsDefaultMarkerColor
		{
			get { return GetPropertyValue<bool>("IsDefaultMarkerColor"); }
			set { SetPropertyValue(value, "IsDefaultMarkerColor"); }
		}

		public OfmColor MarkerColor
		{
			get { return GetPropertyValue<OfmColor>("MarkerColor"); }
			set { SetPropertyValue(value, "MarkerColor"); }
		}

		public OfmColor CustomMarkerColor
		{
			get { return GetPropertyValue<OfmColor>("CustomMarkerColor"); }
			set { SetPropertyValue(value, "CustomMarkerColor"); }
		}

		#endregion
		#region OfmType support

		/// <summary>
		/// Registers this curve's properties with the type builder, each with a getter lambda and a
		/// string name, and each hidden from both the properties pane and the ribbon. Legacy,
		/// compound and general properties are all listed one by one, so a property added to the
		/// class needs its own AddProperty line here to be included.
		/// </summary>
		protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
		{
			// Called first so the base class's registrations come before the curve's own.
			base.CreateOfmType(typeBuilder);
			typeBuilder.AddProperty(this, x => x.ShowCurveName, "ShowCurveName", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.DisplayTitle, "DisplayTitle", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.VariableName, "VariableName", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

			typeBuilder.AddProperty(this, x => x.CategoryName, "CategoryName", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.CurrentName, "CurrentName", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

			// The legacy flat properties are registered next to the compound ones, so both forms
			// are part of the built type.
			typeBuilder.AddProperty(this, x => x.LineType, "LineType", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.PointType, "PointType", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.PointSize, "PointSize", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

			typeBuilder.AddProperty(this, x => x.IsDefaultColor, "IsDefaultColor", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.IsDefaultMarkerColor, "IsDefaultMarkerColor", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

			typeBuilder.AddProperty(this, x => x.MarkerSize, "MarkerSize", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.ShowMarker, "ShowMarker", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.IsCreatedWithCurrentEntity, "IsCreatedWithCurrentEntity", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.MarkerColor, "MarkerColor", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.SeriesLabel, "SeriesLabel", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.IsDefaultSeriesLabelColor, "IsDefaultSeriesLabelColor", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.LabelPosition, "LabelPosition", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.Id, "Id", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

			typeBuilder.AddProperty(this, x => x.IsCustomInitialized, "IsCustomInitialized", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.CustomPointType, "CustomPointType", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.CustomMarkerSize, "CustomMarkerSize", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.CustomLineType, "CustomLineType", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.CustomMarkerColor, "CustomMarkerColor", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.CustomColor, "CustomColor", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

			typeBuilder.AddProperty(this, x => x.IsDefaultThickness, "IsDefaultThickness", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.IsDefaultLineType, "IsDefaultLineType", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.IsDefaultPointType, "IsDefaultPointType", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.IsDefaultMarkerSize, "IsDefaultMarkerSize", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

			typeBuilder.AddProperty(this, x => x.SeriesType, "SeriesType", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.IsAreaChart, "IsAreaChart", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.BarCount, "BarCount", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.ColorTransparency, "ColorTransparency", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.IsExpanded, "IsExpanded", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.IsDefaultCurveStyle, "IsDefaultCurveStyle", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			// The compound objects are registered as whole values; changes inside them are
			// reported through the forwarding handlers above.
			typeBuilder.AddProperty(this, x => x.CLineType, "CLineType", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.CLineThickness, "CLineThickness", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.CLineColor, "CLineColor", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.CMarkerColor, "CMarkerColor", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.CMarkerBorderColor, "CMarkerBorderColor", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.CMarkerType, "CMarkerType", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.CMarkerSize, "CMarkerSize", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);

			typeBuilder.AddProperty(this, x => x.Key, "Id", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.ShowLabels, "ShowLabels", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			typeBuilder.AddProperty(this, x => x.SpaceLabels, "SpaceLabels", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
			// IsCurveVisible starts true in the constructor, next to the style flag.
			typeBuilder.AddProperty(this, x => x.IsCurveVisible, "IsCurveVisible", null).SetShowInPropertiesPane(false).SetShowInRibbon(false);
		}

		#endregion

	}
}
