/*
 * Represents one parameter used for testing or calibration: its name, its key, whether it is to be
 * calibrated, and its measurement kind, each stored as a keyed entry. The static MetaData declares
 * matching string and Boolean properties and no operations, and is built on the first read and
 * then reused. WellCalibrationParametersResource points both of its parameter lists at this
 * metadata.
 */
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.WellCalibration
{
	public class WellCalibrationParameterEntryResource : ResourceBase
	{
		private const string ClassName = "WellCalibrationParameterEntry";
		private static DomainObjectMetadata _metaData;

		public WellCalibrationParameterEntryResource(string name, string parameterKey, bool calibrate, string measurement)
		{
			this.Add("Name", name);
			this.Add("ParameterKey", parameterKey);
			// Calibrate is a non-nullable bool described as Boolean, so the entry always holds
			// true or false and never null.
			this.Add("Calibrate", calibrate);
			this.Add("Measurement", measurement);
		}

		public static DomainObjectMetadata MetaData
		{
			get
			{
				if (_metaData != null)
				{
					return _metaData;
				}
				_metaData = new DomainObjectMetadata(ClassName, typeof(WellCalibrationParameterEntryResource).FullName, Enumerable.Empty<SupportedOperationMetadata>()) { Description = "Test/calibration parameter entry for WellCalibration" };
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "Name", Type = DomainObjectPropertyType.String, Description = "The name of the test parameter.", ParentName = ClassName });
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "ParameterKey", Type = DomainObjectPropertyType.String, Description = "The parameter key of the test parameter.", ParentName = ClassName });
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "Calibrate", Type = DomainObjectPropertyType.Boolean, Description = "The Calibrate flag of the calibrate parameter.", ParentName = ClassName });
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "Measurement", Type = DomainObjectPropertyType.String, Description = "The measurement type of the parameter (e.g., Pressure, Temperature).", ParentName = ClassName });
				return _metaData;
			}
		}
	}
}
