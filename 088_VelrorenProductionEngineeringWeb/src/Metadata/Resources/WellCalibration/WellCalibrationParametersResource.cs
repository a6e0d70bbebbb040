/*
 * Groups the test parameters and the calibration parameters for a WellCalibration operation into
 * two collections of WellCalibrationParameterEntryResource. Its static MetaData, built on the
 * first read and cached, declares a GET operation whose input is the empty request resource. The
 * metadata lists both collections and a Warnings array of strings.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.WellCalibration
{
	public class WellCalibrationParametersResource : ResourceBase
	{
		private const string ClassName = "WellCalibrationParameters";
		public const string TypeName = "testparameters";
		/// <summary>
		/// The query string is joined with TypeName at compile time, giving
		/// operation=Node?id={id}&amp;type=testparameters, so changing TypeName also changes the
		/// query.
		/// </summary>
		private const string QueryString = "operation=Node?id={id}&type=" + TypeName;
		/// <summary>
		/// The field is protected rather than private, so derived classes read and fill this same
		/// cached instance.
		/// </summary>
		protected static DomainObjectMetadata _metaData;

		public WellCalibrationParametersResource(IEnumerable<WellCalibrationParameterEntryResource> testParameterResources, IEnumerable<WellCalibrationParameterEntryResource> calibrationParameterResources)
		{
			this.Add("TestParameterNames", testParameterResources);
			this.Add("CalibrationParameterNames", calibrationParameterResources);
		}

		public static DomainObjectMetadata MetaData
		{
			get
			{
				if (_metaData != null)
				{
					return _metaData;
				}
				var operation = new SupportedOperationMetadata(ClassName, "Gets the applicable test parameters for a WellCalibration operation", SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName(ClassName), ResourceBase.GetUri(ClassName, QueryString));
				// The operation declares EmptyRequestResource's metadata as its input type.
				operation.InputType = EmptyRequestResource.MetaData.ClassMetaName;
				_metaData = new DomainObjectMetadata(ClassName, typeof(WellCalibrationParametersResource).FullName, new[] { operation }) { Description = "WellCalibration test parameters" };
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "TestParameterNames", Type = DomainObjectPropertyType.ObjectArray, CustomType = WellCalibrationParameterEntryResource.MetaData.ClassMetaName, Target = typeof(WellCalibrationParameterEntryResource).Name, Description = "Collection of test parameters.", ParentName = ClassName });
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = "CalibrationParameterNames", Type = DomainObjectPropertyType.ObjectArray, CustomType = WellCalibrationParameterEntryResource.MetaData.ClassMetaName, Target = typeof(WellCalibrationParameterEntryResource).Name, Description = "Collection of calibration parameters.", ParentName = ClassName });
				// Warnings is not declared in this class, so it is the inherited name from
				// ResourceBase. ParentName can read _metaData.Name because _metaData was assigned
				// two lines above.
				_metaData.AddProperty(new DomainObjectMetadataProperty { Name = Warnings, Type = DomainObjectPropertyType.ObjectArray, CustomType = "http://www.w3.org/2001/XMLSchema#string", Description = "Test parameters warnings.", ParentName = _metaData.Name });
				return _metaData;
			}
		}
	}
}
