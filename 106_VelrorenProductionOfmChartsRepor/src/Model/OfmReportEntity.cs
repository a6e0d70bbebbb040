/*
 * Describes one report entity as a column derived from OfmGridColumnBase. It carries the entity's
 * names, its category, an optional parent category, two colors, a visibility flag and a GUID-based
 * Id. Every value is read and written through the base class's keyed GetPropertyValue and
 * SetPropertyValue, and CreateOfmType registers each key, so a key string must match in all three
 * places. The identifier constructor first runs the parameterless one for defaults, then copies
 * names from the given EntityIdentifier objects. The color setters skip a write when the new color
 * converts to the same color as the current one.
 */
using System;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Report.Model
{
    public class OfmReportEntity : OfmGridColumnBase
    {
        public OfmReportEntity()
        {
            Color = new OfmColor(173, 216, 230);
            CustomColor = new OfmColor(0, 255, 255, 255);
            IsVisible = true;
            IsCreatedWithCurrentEntity = false;
            // Each instance gets a fresh GUID string here, so two entities built from the same
            // identifier still have distinct Ids.
            Id = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Chaining to this() means the colors, IsVisible, IsCreatedWithCurrentEntity and Id are
        /// set before any name is copied. A null identifier leaves the four name and category
        /// properties unassigned. A null parent likewise leaves the three parent properties
        /// unassigned.
        /// </summary>
        public OfmReportEntity(EntityIdentifier identifier, EntityIdentifier parent = null)
            : this()
        {
            if (identifier != null)
            {
                this.CurrentName = identifier.EntityName;
                this.CurrentDisplayName = identifier.DisplayName;
                this.CategoryName = identifier.CategoryValueName;
                this.CategoryType = identifier.CategoryTypeName;
            }

            if(parent != null)
            {
                this.ParentCategoryName = parent.CategoryValueName;
                this.ParentCategoryType = parent.CategoryTypeName;
                // ParentCategoryValue takes the parent's DisplayName, not its CategoryValueName,
                // which goes to ParentCategoryName instead.
                this.ParentCategoryValue = parent.DisplayName;
            }
        }

        public string Id
        {
            get { return this.GetPropertyValue<string>("Id"); }
            set { this.SetPropertyValue<string>(value, "Id"); }
        }

        public string CategoryName
        {
            get { return this.GetPropertyValue<string>("CategoryName"); }
            set { this.SetPropertyValue<string>(value, "CategoryName"); }
        }

        public string CurrentName
        {
            get { return this.GetPropertyValue<string>("CurrentName"); }
            set { this.SetPropertyValue<string>(value, "CurrentName"); }
        }

        public string CurrentDisplayName
        {
            get { return this.GetPropertyValue<string>("CurrentDisplayName"); }
            set { this.SetPropertyValue<string>(value, "CurrentDisplayName"); }
        }

        public string CategoryType
        {
            get { return this.GetPropertyValue<string>("CategoryType"); }
            set { this.SetPropertyValue<string>(value, "CategoryType"); }
        }

        public string ParentCategoryName
        {
            get { return this.GetPropertyValue<string>("ParentCategoryName"); }
            set { this.SetPropertyValue<string>(value, "ParentCategoryName"); }
        }

        public string ParentCategoryType
        {
            get { return this.GetPropertyValue<string>("ParentCategoryType"); }
            set { this.SetPropertyValue<string>(value, "ParentCategoryType"); }
        }

        public string ParentCategoryValue
        {
            get { return this.GetPropertyValue<string>("ParentCategoryValue"); }
            set { this.SetPropertyValue<string>(value, "ParentCategoryValue"); }
        }

        public OfmColor Color
        {
            get { return this.GetPropertyValue<OfmColor>("Color"); }
            set
            {
                // The write is skipped only when both colors are non-null and their ToColor
                // results are equal. For example, assigning new OfmColor(173, 216, 230) over the
                // default set in the constructor returns early. Assigning null is always written,
                // so the color can still be cleared.
                if (value != null && Color != null && value.ToColor() == Color.ToColor())
                {
                    return;
                }
                this.SetPropertyValue<OfmColor>(value, "Color");
            }
        }

        public OfmColor CustomColor
        {
            get { return this.GetPropertyValue<OfmColor>("CustomColor"); }
            set
            {
                // Same comparison as Color: a non-null value that converts to the current
                // CustomColor is dropped, while null or a differing color is stored.
                if (value != null && CustomColor != null && value.ToColor() == CustomColor.ToColor())
                {
                    return;
                }
                this.SetPropertyValue<OfmColor>(value, "CustomColor");
            }
        }

        public bool IsCreatedWithCurrentEntity
        {
            get { return this.GetPropertyValue<bool>("IsCreatedWithCurrentEntity"); }
            set { this.SetPropertyValue<bool>(value, "IsCreatedWithCurrentEntity"); }
        }

        public bool IsVisible
        {
            get { return this.GetPropertyValue<bool>("IsVisible"); }
            set { this.SetPropertyValue<bool>(value, "IsVisible"); }
        }

        /// <summary>
        /// The base registration runs first, then this type adds its twelve properties, all hidden
        /// from the properties pane and the ribbon. The keys here are the same strings the property
        /// accessors use, so renaming one side alone breaks the link.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            base.CreateOfmType(typeBuilder);
            typeBuilder.AddProperty(this, x => x.CategoryName, "CategoryName").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CurrentName, "CurrentName").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CurrentDisplayName, "CurrentDisplayName").SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.ParentCategoryName, "ParentCategoryName").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ParentCategoryType, "ParentCategoryType").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ParentCategoryValue, "ParentCategoryValue").SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder.AddProperty(this, x => x.IsCreatedWithCurrentEntity, "IsCreatedWithCurrentEntity").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Id, "Id").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CustomColor, "CustomColor").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Color, "Color").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsVisible, "IsVisible").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CategoryType, "CategoryType").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
