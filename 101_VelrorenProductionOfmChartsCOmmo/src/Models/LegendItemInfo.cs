using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Annotations;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Legend;
using static Velroren.Production.Ofm.Common.OfmServices;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
	using Series = Infragistics.Controls.Charts.Series;

	/// <summary>
	/// Represents a legend item for a curve on the charts.
	/// </summary>
	public class LegendItemInfo : ILegendItem, INotifyPropertyChanged, IDisposable
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the parent series.
		/// </summary>
		/// <value>
		/// The parent series.
		/// </value>
		public Series ParentSeries { get; set; }

		/// <summary>
		/// Gets or sets the curve legend.
		/// </summary>
		/// <value>
		/// The curve legend.
		/// </value>
		public ICurveLegend CurveLegend { get; set; }

		/// <summary>
		/// Gets or sets the legend name override.
		/// </summary>
		/// <value>
		/// The legend name override.
		/// </value>
		public string LegendNameOverride { get; set; }

		#endregion
		/// <summary>
		/// Gets VariableName
		/// </summary>
		public string VariableName => CurveLegend?.ContainerVariable?.LegendName(this.NameType) + " (" + CurveLegend?.ContainerVariable?.DisplayUnitsWithMultiplierName + ")";

		/// <summary>
		/// Gets Category Name
		/// </summary>
		public string CategoryName => CurveLegend?.CategoryName;

		/// <summary>
		/// Gets Variable Type
		/// </summary>
		public VariableNameType NameType { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="LegendItemInfo"/> class.
		/// </summary>
		/// <param name="parentSeries">The parent series.</param>
		/// <param name="nameType">VariableNameType.</param>
		public LegendItemInfo(Series parentSeries, VariableNameType nameType)
		{
			this.NameType = nameType;
			ParentSeries = parentSeries;
			// ParentSeries must be non-null here, or this subscription throws. Both handlers stay
			// attached until Dispose detaches them.
			ParentSeries.PropertyChanged += ParentSeriesOnPropertyChanged;
			// CurveLegend stays null when the series Tag is not an ICurveLegend. The
			// null-conditional members then give null or empty text, but IsSeriesVisible throws.
			CurveLegend = ParentSeries.Tag as ICurveLegend;
			ParentSeries.PropertyChanged += this.ParentSeriesPropertyChanged;
			// The setter raises IsVisible even when the value is unchanged.
			IsVisible = true;
		}

		/// <summary>
		/// Handles the PropertyChanged event of the ParentSeries control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void ParentSeriesOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only these four names are forwarded by this handler. The others are ignored here.
			switch (e.PropertyName)
			{
				case nameof(ParentSeries.Title):
				case nameof(ParentSeries.Tag):
				case nameof(ParentSeries.Brush):
				case nameof(ParentSeries.Opacity):
					OnPropertyChanged(e.PropertyName);
					break;
			}
		}

		/// <summary>
		/// Handles the PropertyChanged event of the ParentSeries control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void ParentSeriesPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// This forwards every series property under its own name, so a series IsSelected
			// change reaches legend listeners through here.
			OnPropertyChanged(e.PropertyName);
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is series visible.
		/// </summary>
		public bool IsSeriesVisible {
			// This requires a non-null CurveLegend. The setter writes through to the curve and
			// raises this property's own change.
			get { return this.CurveLegend.IsCurveVisible;  }
            set
			{
				this.CurveLegend.IsCurveVisible = value;
				this.OnPropertyChanged(nameof(this.IsSeriesVisible));
			}
        }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is selected.
		/// </summary>
		public bool IsSelected
		{
			get { return ((ISelectable)ParentSeries).IsSelected; }
			// This raises no event itself and throws InvalidCastException if the series does not
			// implement ISelectable.
			set { ((ISelectable)ParentSeries).IsSelected = value; }
		}

		/// <summary>
		/// Backing field for IsVisible
		/// </summary>
		private bool isVisibleBackingField;

		/// <summary>
		/// Gets or sets a value indicating whether this instance is visible.
		/// </summary>
		public bool IsVisible { get { return this.isVisibleBackingField; } set { this.isVisibleBackingField = value; this.OnPropertyChanged("IsVisible"); } }

		/// <summary>
		/// Gets or sets a value indicating whether [use subtitle headers].
		/// </summary>
		/// <value>
		///   <c>true</c> if [use subtitle headers]; otherwise, <c>false</c>.
		/// </value>
		public bool UseSubtitleHeaders { get; set; }

		/// <summary>
		/// Gets or sets the parent legend item.
		/// </summary>
		/// <value>
		/// The parent legend item.
		/// </value>
		public LegendSubTitle ParentLegendItem { get; set; }

		/// <summary>
		/// Gets the title.
		/// </summary>
		public string Title => this.ParentSeries.Title as string;

		/// <summary>
		/// Gets the name of the entity.
		/// </summary>
		/// <value>
		/// The name of the entity.
		/// </value>
		public string EntityName
		{
			get
			{
				// With subtitle headers only the entity is shown. Otherwise the variable text
				// comes first, e.g. "Oil Rate (bbl/d) Well A".
				var entity = WorkspaceFacade.GetEntityDisplayName(CurveLegend?.Entity);
				return UseSubtitleHeaders ? entity : VariableName + " " + entity;
			}
		}

		/// <summary>
		/// Gets the dimensions view model associated with the curve.
		/// </summary>
		/// <value>
		/// The dimensions view model.
		/// </value>
		public DimensionsViewModel DimensionsViewModel
		{
			get
			{
				var curveView = ParentSeries?.Tag as ICurveParent;
				// This is null when the Tag is not an ICurveParent or it has no Parent.
				var curveContainer = curveView?.Parent;
				return curveContainer?.DimensionsViewModel;
			}
		}

		/// <summary>
		/// Gets the legend name.
		/// </summary>
		/// <value>
		/// The legend name.
		/// </value>
		public virtual string LegendName => string.IsNullOrEmpty(LegendNameOverride) ? this.EntityName : this.LegendNameOverride;

		#region ILegendItem Members

		/// <summary>
		/// Gets the brush/color used to represent this curve.
		/// </summary>
		public Brush Brush => this.ParentSeries.Brush ?? this.ParentSeries.Outline;

		/// <summary>
		/// Gets the opacity the brush/color is to be shown at.
		/// </summary>
		public double Opacity => this.ParentSeries.Opacity;

		/// <summary>
		/// Gets the template that'll be used by the legend's to show this series:
		/// The image of the brush/color will be rendered at the opacity specified.
		/// </summary>
		public DataTemplate LegendItemBadgeTemplate => this.ParentSeries.LegendItemBadgeTemplate;

		/// <summary>
		/// Gets the curve view model.
		/// </summary>
		public ICurveViewModel CurveViewModel => this.ParentSeries.Tag as ICurveViewModel;

		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called when [property changed].
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		public void Dispose()
		{
			// CurveViewModel is derived from ParentSeries.Tag, so this must run before
			// ParentSeries is cleared. After Dispose, Title, Brush, Opacity and the other
			// series-backed members throw.
			if (ParentSeries != null && CurveViewModel != null)
			{
				CurveViewModel.CurveItems = new List<Common.ViewModels.ScatterSeriesItem>();
			}

			if (ParentSeries != null)
			{
				ParentSeries.PropertyChanged -= ParentSeriesOnPropertyChanged;
				ParentSeries.PropertyChanged -= this.ParentSeriesPropertyChanged;
			}

			ParentSeries = null;
			ParentLegendItem = null;
			CurveLegend = null;
		}
	}
}
