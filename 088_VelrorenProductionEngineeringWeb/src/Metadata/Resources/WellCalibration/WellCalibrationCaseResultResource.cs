/*
 * Bundles the results of one calibration case: a case name, its matching-quality rows and its
 * tuning-parameter rows, plus profile data when supplied. The static MetaData is built on the
 * first read and then reused. It declares no operations of its own, and its two row arrays refer
 * to the metadata of the row resource types by class meta name and by CLR type name.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.WellCalibration
{
	public class WellCalibrationCaseResultResource : ResourceBase
	{
		private const string ClassName = "WellCalibrationCaseResult";

		private static DomainObjectMetadata _metaData;

		public WellCalibrationCaseResultResource(
			string caseName,
			IEnumerable<WellCalibrationMatchingQualityRowResource> matchingQuality,
			IEnumerable<WellCalibrationTuningParameterRowResource> tuningParameters,
			Dictionary<string, Dictionary<string, List<double>>> profileData = null)
		{
			this.Add("CaseName", caseName);
			this.Add("MatchingQuality", matchingQuality);
			this.Add("TuningParameters", tuningParameters);
			// Profile data is optional. When the argument is null, the ProfileData entry is not
			// added at all rather than stored as null, so readers must handle its absence. When
			// present, it is a two-level map from string keys to lists of doubles.
			if (profileData != null)
			{
				this.Add("ProfileData", profileData);
			}
		}

		public static DomainObjectMetadata MetaData
		{
			get
			{
				if (_metaData != null)
				{
					return _metaData;
				}
				_metaData = new DomainObjectMetadata(ClassName, typeof(WellCalibrationCaseResultResource).FullName, Enumerable.Empty<SupportedOperationMetadata>()) { Description = "Case result for WellCalibration" };
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "CaseName", Type = DomainObjectPropertyType.String, Description = "The case/test name.", ParentName = ClassName });
				// Each row array is linked twice: CustomType carries the row metadata's
				// ClassMetaName, and Target carries the plain CLR type name.
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "MatchingQuality", Type = DomainObjectPropertyType.ObjectArray, CustomType = WellCalibrationMatchingQualityRowResource.MetaData.ClassMetaName, Target = typeof(WellCalibrationMatchingQualityRowResource).Name, Description = "Collection of matching quality rows.", ParentName = ClassName });
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "TuningParameters", Type = DomainObjectPropertyType.ObjectArray, CustomType = WellCalibrationTuningParameterRowResource.MetaData.ClassMetaName, Target = typeof(WellCalibrationTuningParameterRowResource).Name, Description = "Collection of tuning parameter rows.", ParentName = ClassName });
				// ProfileData is declared in the metadata even though the constructor may leave it
				// out. Its CustomType is the same literal that WellCalibrationParametersResource
				// uses for its Warnings strings.
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "ProfileData", Type = DomainObjectPropertyType.ObjectArray, CustomType = "http://www.w3.org/2001/XMLSchema#string", Description = "Profile data arrays (Original, Calibrated, Normalized) containing Pressure, Temperature, Elevation, MeasuredDepth.", ParentName = ClassName });
				return _metaData;
			}
		}
	}
}
