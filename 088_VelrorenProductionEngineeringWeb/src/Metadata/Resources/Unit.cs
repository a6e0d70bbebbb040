/*
 * Builds the payloads that return unit data and the schema metadata that describes them.
 * UnitCollectionResource bundles four ready-made sequences (units, measurements, unit systems and
 * lookup-table entries) into one response with an OK status. UnitResource copies one UnitInfo's
 * name, symbols, scale and offset, and nests a MeasurementResourceMetadata for its measurement.
 * UnitSystemResource names a system and wraps each of its UnitInfos in a UnitResource. Each class
 * has a MetaData property that builds its DomainObjectMetadata on first read and caches it in a
 * static field. That build also pulls in the metadata of the resources each class contains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Stingray.Units;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
	public class UnitCollectionResource : ResourceBase
	{
        #region Constants & static fields

        /// <summary>
        /// Each of these keys is used both in the constructor's Add call and as the Name of the
        /// matching metadata property, which keeps payload and schema aligned.
        /// </summary>
        private const string Units = "Units";
        private const string Measurements = "Measurements";
        private const string Systems = "Systems";
        private const string LookupTable = "LookupTable";
        private const string ClassName = "Units";
        private const string QueryString = null;
		/// <summary>
		/// This cache is protected rather than private, so derived types can see and replace the
		/// instance that MetaData returns.
		/// </summary>
		protected static DomainObjectMetadata _metaData;

        #endregion Constants

        #region Constructors

        /// <summary>
        /// The constructor does not check any of the four sequences for null or emptiness before
        /// storing them under their keys.
        /// </summary>
        public UnitCollectionResource(IEnumerable<UnitResource> units, IEnumerable<MeasurementResourceMetadata> measurements, IEnumerable<UnitSystemResource> unitSystemsResources, IEnumerable<LookupTableEntryMetadata> lookupTableEntries)
		{
            Add(Units, units);
            Add(Measurements, measurements);
            Add(Systems, unitSystemsResources);
            Add(LookupTable, lookupTableEntries);
			Code = System.Net.HttpStatusCode.OK;
        }

        #endregion Constructors

        #region Properties

        public static DomainObjectMetadata MetaData
		{
			get
			{
				// The first read builds and caches the metadata; later reads return that cached
				// instance.
				if (_metaData != null) return _metaData;

				// The return type is the built class name for ClassName, so the GET advertises
				// this payload type itself. No query string is passed to GetUri.
				var opMetadata = new[]
							     {
								     new SupportedOperationMetadata(
									     parentName: ClassName,
									     description: "Gets the simulation status",
									     method: SupportedOperationMetadata.OperationType.GET,
									     returnType: DomainObjectMetadata.BuildClassName(ClassName),
									     webServiceUri: GetUri(ClassName))
							     };

				_metaData = new DomainObjectMetadata(
                    name: ClassName,
                    fullName: typeof(UnitCollectionResource).FullName,
					operations: opMetadata)
							{
								Description = "Payload for returning units and related metadata."
							};

				// Each enumerable property names its element type twice: CustomType holds the
				// element's ClassMetaName and Target holds the CLR type name. Reading
				// UnitResource.MetaData here builds that metadata if needed.
				_metaData.AddProperty(new DomainObjectMetadataProperty
									  {
										  Name = Units,
                                          Type = DomainObjectPropertyType.Enumerable,
                                          Description = "units.",
										  CustomType = UnitResource.MetaData.ClassMetaName,
                                          Target = typeof(UnitResource).Name,
                                          ParentName = ClassName
									  });
				_metaData.AddProperty(new DomainObjectMetadataProperty
									  {
										  Name = Measurements,
                                          Type = DomainObjectPropertyType.Enumerable,
                                          Description = "measurements.",
                                          CustomType = MeasurementResourceMetadata.MetaData.ClassMetaName,
                                          Target = typeof(MeasurementResourceMetadata).Name,
                                          ParentName =  ClassName
									  });
                _metaData.AddProperty(new DomainObjectMetadataProperty
				{
					Name = Systems,
				    Type = DomainObjectPropertyType.Enumerable,
				    Description = "systems.",
                    CustomType = UnitSystemResource.MetaData.ClassMetaName,
                    Target = typeof(UnitSystemResource).Name,
                    ParentName =  ClassName
				});

			    // This follows the same pattern as the three properties above. Only the order of
			    // Target and ParentName in the initializer differs, which has no effect.
			    _metaData.AddProperty(new DomainObjectMetadataProperty
				{
					Name = LookupTable,
					Type = DomainObjectPropertyType.Enumerable,
					Description = "lookup table.",
                    CustomType = LookupTableEntryMetadata.MetaData.ClassMetaName,
                    ParentName =  ClassName,
                    Target = typeof(LookupTableEntryMetadata).Name
				});
                return _metaData;
			}
		}

		#endregion Properties
	}

	/// <summary>
	/// An identifiable resource for a single unit. Id comes from UnitInfo.Id, and every other field
	/// is a keyed entry.
	/// </summary>
	public class UnitResource : ResourceBase, IResourceIdentifiable
	{
        #region Constants & static fields

        private const string Name = "Name";
		private const string Symbol = "Symbol";
		private const string DisplaySymbol = "DisplaySymbol";
		private const string Scale = "Scale";
		private const string Offset = "Offset";
	    private const string Measurement = "Measurement";
		private const string ClassName = "UnitResource";
		/// <summary>
		/// This template is passed to GetUri alongside ClassName when building the GET operation's
		/// URI. The collection and system resources pass no query.
		/// </summary>
		private const string QueryString = "id={id}";
		private static DomainObjectMetadata _metaData;

        #endregion Constants

        #region Constructors

        public UnitResource(UnitInfo info)
		{
			// Id is a property required by IResourceIdentifiable, not a keyed entry, so it is
			// assigned directly instead of through Add.
			Id = info.Id;
			Add(Name, info.Name);
			Add(Symbol, info.Symbol);
			Add(DisplaySymbol, info.DisplaySymbol);
			Add(Scale, info.Scale);
			Add(Offset, info.Offset);
			// Every UnitResource builds its own MeasurementResourceMetadata from the unit's
			// MeasurementInfo. Units that share a measurement therefore each carry a separate
			// instance.
			var measurementResource = new MeasurementResourceMetadata(info.MeasurementInfo);
			Add(Measurement, measurementResource);
		}

        #endregion Constructors

        #region Properties

        public static DomainObjectMetadata MetaData
		{
			get
			{
				if (_metaData != null) return _metaData;

				var opMetadata = new[]
							     {
								     new SupportedOperationMetadata(
									     parentName: ClassName,
									     description: "Gets the unit",
									     method: SupportedOperationMetadata.OperationType.GET,
									     returnType: DomainObjectMetadata.BuildClassName(ClassName),
									     webServiceUri: GetUri(ClassName, QueryString))
							     };

                _metaData = new DomainObjectMetadata(
                    name: ClassName,
                    fullName: typeof(UnitResource).FullName,
                    operations: opMetadata)
                {
                    Description = "Get unit."
                };

                _metaData.AddProperty(new DomainObjectMetadataProperty()
				                      {
					                      Name = Name,
					                      Type = DomainObjectPropertyType.String,
					                      Description = "The name of the unit.",
                                          ParentName = ClassName
				                      });
				_metaData.AddProperty(new DomainObjectMetadataProperty()
				                      {
					                      Name = Symbol,
					                      Type = DomainObjectPropertyType.String,
					                      Description = "The symbol representing the unit.",
					                      ParentName = ClassName
				                      });
				_metaData.AddProperty(new DomainObjectMetadataProperty()
				                      {
					                      Name = DisplaySymbol,
					                      Type = DomainObjectPropertyType.String,
					                      Description = "The display symbol representing the unit.",
                                          ParentName = ClassName
				                      });
				// Scale and Offset are typed as numbers, unlike the three string properties before
				// them.
				_metaData.AddProperty(new DomainObjectMetadataProperty()
				                      {
					                      Name = Scale,
					                      Type = DomainObjectPropertyType.Number,
					                      Description = "The unit's scale.",
					                      ParentName = ClassName
				                      });
				_metaData.AddProperty(new DomainObjectMetadataProperty()
				                      {
					                      Name = Offset,
					                      Type = DomainObjectPropertyType.Number,
					                      Description = "The unit's offset.",
					                      ParentName = ClassName
				                      });
				// Measurement is a ReferenceToObject whose Target is the measurement metadata's
				// Name. The enumerable properties instead use ClassMetaName for CustomType and the
				// CLR type name for Target.
				_metaData.AddProperty(new DomainObjectMetadataProperty(){
					Name = Measurement,
					Type = DomainObjectPropertyType.ReferenceToObject,
					Target = MeasurementResourceMetadata.MetaData.Name,
					Description = "The measurement associated with this unit.",
					ParentName = ClassName
				});
				return _metaData;

			}
		}

        /// <summary>
        /// Assigned once in the constructor from UnitInfo.Id. The private setter means code outside
        /// the class cannot change it.
        /// </summary>
        public string Id { get; private set; }

        #endregion Properties
    }

	/// <summary>
	/// An identifiable resource for one unit system, carrying its name and the units it contains.
	/// </summary>
	public class UnitSystemResource : ResourceBase, IResourceIdentifiable
	{
        #region Constants & static fields

        private const string Name = "Name";
		private const string Units = "Units";
		private const string ClassName = "UnitSystemResource";
		private static DomainObjectMetadata _metaData;

        #endregion Constants

        #region Constructors

        public UnitSystemResource(SystemInfo info)
		{
			Id = info.Id;
			Add(Name, info.Name);

			// This is a deferred projection. Each enumeration of the stored query creates fresh
			// UnitResource objects, each with its own nested measurement resource.
			var resource = info.UnitInfos.Select(x => new UnitResource(x));
			Add(Units, resource);
		}

        #endregion

        public string Id { get; private set; }
        
        #region Properties

        public static DomainObjectMetadata MetaData
		{
			get
			{
				// Same lazy caching as the other MetaData properties: built on first read, reused
				// afterwards.
				if (_metaData != null) return _metaData;

				var opMetadata = new[]
							     {
								     new SupportedOperationMetadata(
									     parentName: ClassName,
									     description: "Gets the unit systems",
									     method: SupportedOperationMetadata.OperationType.GET,
									     returnType: DomainObjectMetadata.BuildClassName(ClassName),
									     webServiceUri: GetUri(ClassName))
							     };
                _metaData = new DomainObjectMetadata(
                    name: ClassName,
                    fullName: typeof(UnitSystemResource).FullName,
                    operations: opMetadata)
                {
                    Description = "Get unit system."
                };

                _metaData.AddProperty(new DomainObjectMetadataProperty()
				                      {
					                      Name = Name,
					                      Type = DomainObjectPropertyType.String,
					                      Description = "The name of the unit system.",
                                          ParentName = ClassName
				                      });
				// Units reuses UnitResource's metadata, so one element description serves both the
				// unit system and the top-level unit collection.
				_metaData.AddProperty(new DomainObjectMetadataProperty()
				                      {
					                      Name = Units,
					                      Type = DomainObjectPropertyType.Enumerable,
					                      CustomType = UnitResource.MetaData.ClassMetaName,
					                      Description = "The units in this unit system.",
                                          ParentName = ClassName,
                                          Target = typeof(UnitResource).Name
                                      });
                return _metaData;
			}
		}

		#endregion Properties
	}
}
