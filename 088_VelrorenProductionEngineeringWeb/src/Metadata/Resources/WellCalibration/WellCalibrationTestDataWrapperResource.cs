/*
 * Wraps one WellCalibrationTestData object as a resource. The constructor copies its name,
 * formatted date, active flag, comments, applicable test data points and parameter factors, and
 * adds TestObjectId only when a non-empty link is supplied. The static MetaData property lazily
 * describes all seven keys, including TestObjectId, even though a given instance may omit it. The
 * two collection properties are typed by NodeBaseClassResource's metadata.
 */
using System;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Web;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Links;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.WellCalibration
{
    /// <summary>
    ///     Well calibration test data wrapper resource class.
    /// </summary>
    public class WellCalibrationTestDataWrapperResource : ResourceBase
    {
        private const string ClassName = "WellCalibrationTestDataWrapper";
        private static DomainObjectMetadata _metaData;

        /// <summary>
        ///     Initializes a new instance of the <see cref="WellCalibrationTestDataWrapperResource" /> class.
        /// </summary>
        /// <param name="testData">The test data.</param>
        /// <param name="linkId">The link to the test data object.</param>
        public WellCalibrationTestDataWrapperResource(
            WellCalibrationTestData testData,
            string linkId)
        {
            // testData is dereferenced immediately, so passing null throws a
            // NullReferenceException before anything is added.
            Add("Name", testData.GetTestName());
            // When linkId is null or empty, the TestObjectId key is left out entirely rather than
            // stored as an empty value.
            if (!string.IsNullOrEmpty(linkId))
            {
                Add("TestObjectId", linkId);
            }

            // The date is turned into a string with a custom pattern: a two-digit day, an
            // abbreviated month name and a four-digit year, separated by hyphens. With no format
            // provider given, the month abbreviation follows the current culture. The result
            // matches the String type declared in the metadata.
            Add("Date", testData.Date.ToString("dd-MMM-yyyy"));
            Add("IsActive", testData.IsActive);
            Add("Comments", testData.Comments);
            // The value stored is whatever ApplicableTestDataPoints returns, not the full set of
            // points on the test data.
            Add("TestDataPoints", testData.ApplicableTestDataPoints());
            // Parameter factors are stored as the test data object holds them, without being
            // copied or converted.
            Add("ParameterFactors", testData.ParameterFactors);
        }

        /// <summary>Gets the dynamically updated metadata.</summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData == null)
                {
                    // The record advertises no operations, so it only describes a shape nested
                    // inside other resources.
                    _metaData = new DomainObjectMetadata(ClassName, typeof(WellCalibrationTestDataWrapperResource).FullName, Enumerable.Empty<SupportedOperationMetadata>())
                    {
                        Description = "Test data for WellCalibration",
                    };

                    // The properties are registered in a different order from the constructor's
                    // Add calls. TestObjectId comes last here but second there.
                    _metaData.AddProperty(new DomainObjectMetadataProperty()
                    {
                        Name = "Name",
                        Type = DomainObjectPropertyType.String,
                        Description = "The name of the test data.",
                        ParentName = ClassName
                    });

                    _metaData.AddProperty(new DomainObjectMetadataProperty()
                    {
                        Name = "Date",
                        Type = DomainObjectPropertyType.String,
                        Description = "The date of the test data.",
                        ParentName = ClassName
                    });

                    _metaData.AddProperty(new DomainObjectMetadataProperty()
                    {
                        Name = "IsActive",
                        Type = DomainObjectPropertyType.Boolean,
                        Description = "Indicates whether the test data is active.",
                        ParentName = ClassName
                    });

                    _metaData.AddProperty(new DomainObjectMetadataProperty()
                    {
                        Name = "Comments",
                        Type = DomainObjectPropertyType.String,
                        Description = "Comments for the test data.",
                        ParentName = ClassName
                    });

                    _metaData.AddProperty(new DomainObjectMetadataProperty()

                    {
                        Name = "TestDataPoints",
                        Type = DomainObjectPropertyType.CustomType,
                        CustomType = NodeBaseClassResource.MetaData.ClassMetaName,
                        Target = typeof(WellCalibrationTestDataWrapperResource).Name,
                        Description = "Collection of test data points.",
                        ParentName = ClassName
                    });

                    _metaData.AddProperty(new DomainObjectMetadataProperty()

                    {
                        Name = "ParameterFactors",
                        Type = DomainObjectPropertyType.CustomType,
                        CustomType = NodeBaseClassResource.MetaData.ClassMetaName,
                        Target = typeof(WellCalibrationTestDataWrapperResource).Name,
                        Description = "Collection of parameter factors.",
                        ParentName = ClassName
                    });

                    // This key is declared unconditionally, even though the constructor adds it
                    // only when a non-empty linkId is given.
                    _metaData.AddProperty(new DomainObjectMetadataProperty()
                    {
                        Name = "TestObjectId",
                        Type = DomainObjectPropertyType.String,
                        Description = "Link to the test data domain object (encoded URI)",
                        ParentName = ClassName
                    });
                }

                return _metaData;
            }
        }
    }
}
