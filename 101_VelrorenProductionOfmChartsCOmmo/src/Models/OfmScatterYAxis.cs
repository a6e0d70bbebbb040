using Velroren.Production.Ofm.Api.PlugIn;
using System;

namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// Represents a y-axis.
    /// </summary>
    public class OfmScatterYAxis : OfmAxis
    {
        /// <summary>
        /// Represents a y-axis for Scatter.
        /// </summary>
        public OfmScatterYAxis()
        {
            // Each new axis gets a fresh GUID string, so two axes built in one session never share
            // an Id; a value set later through the setter replaces it.
            this.Id = Guid.NewGuid().ToString();
            this.IsFitCurvesVisible = true;
            // These defaults override the ones set by OfmAxis and OfmTics, so a new scatter y-axis
            // starts with its major stroke and ticks shown, where a bare OfmTics is hidden.
            this.MajorStroke.IsVisible = true;
            this.ShowLabel = true;
            this.Curve = new OfmScatterCurve();
            this.Tics.IsVisible = true;
            // Thickness 1 replaces the OfmTics default of 3 for ticks on this axis only.
            this.Tics.Thickness = 1;
            // FitCurves and ContainerVariable start as empty objects rather than null, so callers
            // can add to the list or read the variable without a null check.
            this.FitCurves = new OfmList<OfmFitCurve>();
            this.ContainerVariable = new OfmContainerVariable();
        }

        /// <summary>
        /// Gets or sets the list of fit curve lines.
        /// </summary>
        public OfmList<OfmFitCurve> FitCurves
        {
            get
            {
                // The key string must match the one passed to SetPropertyValue and to AddProperty
                // in CreateOfmType; a mismatch splits the value across two entries.
                return this.GetPropertyValue<OfmList<OfmFitCurve>>("FitCurves");
            }

            set
            {
                this.SetPropertyValue<OfmList<OfmFitCurve>>(value, "FitCurves");
            }
        }

        /// <summary>
        /// Gets or sets the curve line.
        /// </summary>
        public OfmScatterCurve Curve
        {
            get
            {
                return this.GetPropertyValue<OfmScatterCurve>("Curve");
            }

            set
            {
                this.SetPropertyValue<OfmScatterCurve>(value, "Curve");
            }
        }

        /// <summary>
        /// Gets or sets the value that determines if tthe label is shown or not.
        /// </summary>
        public bool ShowLabel
        {
            get
            {
                return this.GetPropertyValue<bool>("ShowLabel");
            }

            set
            {
                this.SetPropertyValue<bool>(value, "ShowLabel");
            }
        }

        /// <summary>
        /// Gets or sets the is fit curve is visible value.
        /// </summary>
        public bool IsFitCurvesVisible
        {
            get
            {
                return this.GetPropertyValue<bool>("IsFitCurvesVisible");
            }

            set
            {
                this.SetPropertyValue<bool>(value, "IsFitCurvesVisible");
            }
        }

        /// <summary>
        /// Gets or sets the variable id.
        /// </summary>
        public string Id
        {
            get
            {
                return this.GetPropertyValue<string>("Id");
            }

            set
            {
                this.SetPropertyValue<string>(value, "Id");
            }
        }

        /// <summary>   Gets or sets the container variable. </summary>
        ///
        /// <value> The container variable. </value>

        public OfmContainerVariable ContainerVariable
        {
            get
            {
                return this.GetPropertyValue<OfmContainerVariable>("ContainerVariable");
            }

            set
            {
                this.SetPropertyValue<OfmContainerVariable>(value, "ContainerVariable");
            }
        }

        /// <summary>
        /// Creates the analysis type.
        /// </summary>
        /// <param name="typeBuilder">Provides the metadata information for an analysis property.</param>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // The base registration runs first so the inherited axis settings are registered
            // before the scatter-specific ones.
            base.CreateOfmType(typeBuilder);

            // Each property below is registered with the same name its getter and setter use,
            // which is what lets users edit it in the properties pane and the ribbon.
            typeBuilder.AddProperty<OfmScatterYAxis, bool>(this, x => x.ShowLabel, "ShowLabel").SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty<OfmScatterYAxis, OfmScatterCurve>(this, x => x.Curve, "Curve").SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty<OfmScatterYAxis, OfmList<OfmFitCurve>>(this, x => x.FitCurves, "FitCurves").SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty<OfmScatterYAxis, bool>(this, x => x.IsFitCurvesVisible, "IsFitCurvesVisible").SetShowInPropertiesPane().SetShowInRibbon();
            // Id is registered as editable too, so a user edit can replace the GUID assigned in
            // the constructor.
            typeBuilder.AddProperty<OfmScatterYAxis, string>(this, x => x.Id, "Id").SetShowInPropertiesPane().SetShowInRibbon();
            typeBuilder.AddProperty<OfmScatterYAxis, OfmContainerVariable>(this, x => x.ContainerVariable, "ContainerVariable").SetShowInPropertiesPane().SetShowInRibbon();
        }
    }
}
