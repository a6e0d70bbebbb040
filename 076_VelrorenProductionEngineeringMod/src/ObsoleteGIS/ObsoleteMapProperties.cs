using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain.ObsoleteGIS
{
	#region MapProperties

	[Serializable]
	public class ObsoleteMapProperties : ISerializable
	{
		const string ElevationModelString = "ElevationModel";
		const string MaxIntervalItemsString = "IntervalMaxItems";
		const string UnitValueString = "IntervalUnitValueString";

		public int IntervalMaxItems { get; set; }
		public ObsoleteElevationModelType ElevationModel { get; set; }
		public string IntervalUnitValueString { get; set; }
		public ObsoleteUnitValue UnitValue { get; set; }

		public ObsoleteMapProperties(SerializationInfo si, StreamingContext context)
		{
			var dict = new Dictionary<string, object>();


			var enumerator = si.GetEnumerator();
			while (enumerator.MoveNext())
			{
				dict.Add(enumerator.Name, enumerator.Value);
			}

			object val;

			if (dict.TryGetValue(MaxIntervalItemsString, out val))
			{
				IntervalMaxItems = (int)val;
			}
			if (dict.TryGetValue(ElevationModelString, out val))
			{
				ElevationModel = (ObsoleteElevationModelType)val;
			}
            else
            {
                //if no property is set, default to astergdm ED
                ElevationModel = ObsoleteElevationModelType.astergdem;
            }
			if (dict.TryGetValue(UnitValueString, out val))
			{
				IntervalUnitValueString = val as string;
				ParseUnitValueString();
			}
		}

		private void ParseUnitValueString()
		{
			if (string.IsNullOrWhiteSpace(IntervalUnitValueString))
			{
				return;
			}
			UnitValue = SerializeFromString<ObsoleteUnitValue>(IntervalUnitValueString);
		}

		static T SerializeFromString<T>(string xml)
		{
			var serializer = new XmlSerializer(typeof(T));
			var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
			using (var reader = new StringReader(xml))
			using (var xmlReader = XmlReader.Create(reader, settings))
			{
				return (T)serializer.Deserialize(xmlReader);
			}
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			throw new System.NotImplementedException();
		}
	}

	/// <summary>
	/// ValueUnitPair is deprecated, use <see cref="ObsoleteUnitValue"/>.
	/// </summary>
	[XmlRoot("UnitValue")]
	public class ObsoleteUnitValue
	{
		public ObsoleteGISUnit Unit { get; set; }
		public double Value { get; set; }
	}

	#endregion


	#region Obsolete
	[Serializable]
	public class ObsoleteUnusedClass : ISerializable
	{

		public ObsoleteUnusedClass(SerializationInfo si, StreamingContext context)
		{
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			throw new System.NotImplementedException();
		}

	}
	#endregion
}
