using System;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    /// <summary>
    /// WellImportRequest resource.
    /// </summary>
    /// <remarks>
    /// Well import information.
    /// </remarks>
    public class WellImportRequestResource : ResourceBase
    {
        // Private constants
        private const string ClassName = "WellImportRequest";

        /// <summary>
        /// Gets the Url
        /// </summary>
        /// <value>
        /// The Url
        /// </value>
        public const string Url = "Url";

        /// <summary>
        /// Gets the OnFluidConflict
        /// </summary>
        /// <value>
        /// The OnFluidConflict
        /// </value>
        public const string OnFluidConflict = "OnFluidConflict";

        /// <summary>
        /// Gets the OnPvtFluidConflict
        /// </summary>
        /// <value>
        /// The OnPvtFluidConflict
        /// </value>
        public const string OnPvtFluidConflict = "OnPvtFluidConflict";

        // Private fields
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// Initializes a new instance of the <see cref="WellImportRequestResource"/> class.
        /// </summary>
        /// <param name="path">The path of import file.</param>
        /// <param name="fluidConflictOption">Fluid import option.</param>
        /// <param name="pvtFluidConflictOption">Pvt fluid import option.</param>
        public WellImportRequestResource([NotNull]string path, string fluidConflictOption, string pvtFluidConflictOption)
        {
            // The path goes in as given; the NotNull annotation is a static-analysis hint only and
            // does not reject null at runtime.
            this.Add(Url, path);
            // A null option falls back to the enum member name CreateNew, so an omitted fluid
            // conflict choice always yields a valid enum name string.
            this.Add(OnFluidConflict, fluidConflictOption ?? nameof(NonPVTFluidImportOptions.CreateNew));
            // A null PVT option falls back to Overwrite, so unlike ordinary fluids, PVT fluids are
            // replaced by default.
            this.Add(OnPvtFluidConflict, pvtFluidConflictOption ?? nameof(PVTFluidImportOptions.Overwrite));
        }

        /// <summary>
        /// Gets the meta data.
        /// </summary>
        /// <value>
        /// The meta data.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            // Cached on first read in a static field; the unlocked null check can let concurrent
            // first reads each build a copy.
            get
            {
                if (_metaData != null)
                    return _metaData;

                _metaData = new DomainObjectMetadata(ClassName, typeof(WellImportRequestResource).FullName, Enumerable.Empty<SupportedOperationMetadata>()) { Description = "Wellhead import information." };
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Url, Type = DomainObjectPropertyType.String, Description = "The  file path to imported location." , ParentName = ClassName});
                // Both conflict options are sent as strings but marked IsEnum with the enum's full
                // type name, so clients must send a member name of that enum.
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = OnPvtFluidConflict, IsEnum = true, EnumType = typeof(PVTFluidImportOptions).FullName, Type = DomainObjectPropertyType.String, Description = "Whether or not to replace the PVT fluid.", ParentName = ClassName });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = OnFluidConflict, IsEnum = true, EnumType = typeof(NonPVTFluidImportOptions).FullName, Type = DomainObjectPropertyType.String, Description = "Choose between duplicating the fluids with the same name or not to import them.", ParentName = ClassName });

                return _metaData;
            }
        }
    }
}
