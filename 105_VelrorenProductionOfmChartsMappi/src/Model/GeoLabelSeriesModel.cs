/*
 * Describes the label layer of a map. It holds per-label models, entity offsets and display flags:
 * whether NaN and zero values show, how far labels shift, and whether labels are spaced or
 * overlaps split. The constructor gives every flag except SplitOverlaps an explicit starting
 * value. CreateOfmType adds the seven label-specific properties, hidden from the properties pane
 * and ribbon, after the base class has registered its own.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    public class GeoLabelSeriesModel : GeoSeriesModel
    {
        /// <summary>
        /// Fixes this series to the label layer, so each instance reports GeoLabelSeriesModel's
        /// layer without any stored setting.
        /// </summary>
        public override GeoLayer Layer => GeoLayer.Label;

        public GeoLabelSeriesModel()
        {
            // Offsets and Labels start as empty lists rather than null, so callers can add to them
            // right away.
            Offsets = new OfmList<GeoPointOffset>();
            // Labels are shifted by 10 unless changed later; the unit is whatever the label
            // renderer reads from LabelShift.
            LabelShift = 10;
            IsVisible = true;
            // NaN and zero values both show by default, so no points are filtered out until a user
            // turns these flags off.
            ShowNaNValues = true;
            ShowZeroValues = true;
            Labels = new OfmList<GeoLabelModel>();
            ShowLabels = true;
            SpaceLabels = true;
        }

        #region Overrides

        /// <summary>
        /// Flag to show Not a Number Values
        /// </summary>
        public bool ShowNaNValues
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public bool SpaceLabels
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Flag to show Zero Values
        /// </summary>
        public bool ShowZeroValues
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        public int LabelShift
        {
            get => GetPropertyValue<int>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Not set in the constructor, so it starts with whatever GetPropertyValue returns for an
        /// unset bool.
        /// </summary>
        public bool SplitOverlaps
        {
            get => GetPropertyValue<bool>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Collection of Entity Offset information
        /// </summary>
        public OfmList<GeoPointOffset> Offsets
        {
            get => GetPropertyValue<OfmList<GeoPointOffset>>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// One GeoLabelModel per label shown on this layer.
        /// </summary>
        public OfmList<GeoLabelModel> Labels
        {
            get => GetPropertyValue<OfmList<GeoLabelModel>>();
            set => SetPropertyValue(value);
        }
        #endregion

        #region Ofm Overrides
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // The base registration runs first, so the base properties come before the label
            // properties in the type builder.
            base.CreateOfmType(typeBuilder);

            typeBuilder
                .AddProperty(this, x => x.LabelShift, nameof(LabelShift), null)
                .SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.Offsets, nameof(Offsets), null)
                .SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.ShowNaNValues, nameof(ShowNaNValues), null)
                .SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.ShowZeroValues, nameof(ShowZeroValues), null)
                .SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.Labels, nameof(Labels), null)
                .SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.SplitOverlaps, nameof(SplitOverlaps), null)
                .SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.SpaceLabels, nameof(SpaceLabels), null)
                .SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
        #endregion
    }
}
