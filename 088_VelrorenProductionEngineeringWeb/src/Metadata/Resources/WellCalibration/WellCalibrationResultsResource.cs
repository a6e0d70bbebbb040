/*
 * Models the well calibration results response: the constructor stores a collection of case
 * results under Cases with an OK status. The static MetaData property lazily builds a versioned
 * description with one GET operation and a Cases property typed by the case result resource's
 * metadata. The result is cached in a private static field.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Links;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.WellCalibration
{
    /// <summary>
    /// Well calibration results resource class.
    /// </summary>
    public class WellCalibrationResultsResource : ResourceBase
    {
        private const string ClassName = "WellCalibrationResults";
        private const string Version = "_2017.1";
        public const string CalibrationResults = "$CalibrationResults";
        private static DomainObjectMetadata _metaData;

        /// <summary>
        /// Initializes a new instance of the <see cref="WellCalibrationResultsResource"/> class.
        /// </summary>
        /// <param name="cases">The cases.</param>
        public WellCalibrationResultsResource(IEnumerable<WellCalibrationCaseResultResource> cases)
        {
            // The status is set to OK unconditionally. The cases sequence is stored without
            // checks, so a null argument is stored as null.
            Code = System.Net.HttpStatusCode.OK;

            // The sequence is added without copying. A deferred query is evaluated each time the
            // value is enumerated.
            Add("Cases", cases);
        }

        /// <summary>
        /// Gets the metadata.
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData == null)
                {
                    // The return class comes from the versioned BuildClassName overload, so it
                    // carries the Version suffix. The operation declares an empty request as its
                    // input.
                    var operations = new[]
                    {
                        new SupportedOperationMetadata(
                        ClassName, "Gets well calibration results",
                        SupportedOperationMetadata.OperationType.GET,
                        BuildClassName(ClassName, Version), GetUri(ClassName, "operation=Node?id={id}&type=")
                        )
                        {InputType = EmptyRequestResource.MetaData.ClassMetaName}
                    };
                    _metaData = new DomainObjectMetadata(ClassName, typeof(WellCalibrationResultsResource).FullName, operations)
                    {
                        Description =
                            "WellCalibration results containing cases with matching quality and tuning parameters."
                    };
                    // ApiId is ClassName with Version appended. The return class name above uses
                    // the same suffix through BuildClassName.
                    _metaData.ApiId = $"{ClassName}{Version}";



                    // Reading WellCalibrationCaseResultResource.MetaData.ClassMetaName builds the
                    // case result metadata if it does not exist yet.
                    _metaData.AddProperty(new DomainObjectMetadataProperty()
                    {
                        Name = "Cases",
                        Type = DomainObjectPropertyType.CustomType,
                        CustomType = WellCalibrationCaseResultResource.MetaData.ClassMetaName,
                        Target = typeof(WellCalibrationCaseResultResource).Name,
                        Description = "Collection of case results.",
                        ParentName = ClassName
                    });
                }
                return _metaData;
            }
        }
    }
}
