/*
 * Maps the stored columns of a single point calibration's root part to property field names, and
 * loads the records that the root part refers to by integer keys: a collection of calibration test
 * data and two calibration factor data objects. The column map is built once into the static
 * s_partToAttributePropertyPairsMap and shared by all instances. Each loader reads a key from the
 * root part, which is loaded from the database if it is not in memory. When that key is present,
 * the loader fills a StarfishMetaModel query with it. Every loader then subscribes a deletion
 * handler to whatever it returns, including null.
 */
using Velroren.Production.Engineering.Model;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// CDO_Single_Point_Calibration is a Single Point Calibration.
	/// </summary>
	public partial class SinglePointCalibrationSeabedImpl : BlackOilCalibrationSeabedImpl, IImplSinglePointCalibration
	{
		/// <summary>
		/// Get the part-to-attribute-properties mapping dictionary.
		/// </summary>
		/// <returns>The part-to-attribute-properties mapping dictionary</returns>
		/// <remarks>
		/// Dictionary structure:
		/// Key - a standard part name
		/// Value - a dictionary of key-value pairs. Key - column name of the standard part in AppDB; value - a sequential list of corresponding property names of this column.
		/// </remarks>
		protected override global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			// The map is built only on the first call; later calls skip this block and return the
			// same cached dictionary.
			if (s_partToAttributePropertyPairsMap == null)
			{
				s_partToAttributePropertyPairsMap = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>>();

				// The initial capacity of 40 matches the 40 entries added below. Dictionary.Add
				// throws on a duplicate key, so every column name here must be unique, including
				// the names returned by the helper calls.
				global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.IList<string>> iAttributePropMap = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.IList<string>>(40);

				// Each value is a one-element array, so each column maps to exactly one property
				// name even though the type allows a sequence.
				iAttributePropMap.Add("ZONE_", new string[1] { "_zone" });
				iAttributePropMap.Add("ID_", new string[1] { "_id" });
				iAttributePropMap.Add("CALIB_DATA_OUT_ID", new string[1] { "_output" });
				iAttributePropMap.Add("USER_LAST_NAME", new string[1] { "_userLastName" });
				iAttributePropMap.Add("IS_IMPLICIT", new string[1] { "_isImplicit" });
				iAttributePropMap.Add("NAME", new string[1] { "_name" });
				iAttributePropMap.Add("DESCRIPTION", new string[1] { "_description" });
				iAttributePropMap.Add("CP_CI_UID", new string[1] { "_changePacketCreateUser" });
				iAttributePropMap.Add("CP_LU_TM", new string[1] { "_changePacketLastUpdateTimestamp" });
				// Key and value come from the same helper call with the same arguments, so this
				// column and its property share one name.
				iAttributePropMap.Add(global::JetBrains.Annotations.dh17u8.mf5ztghr("ɀɶɣɲɥɁɾɤɴɸɤɾɣɮɔɸɥɥɲɻɶɣɾɸɹ", 535), new string[1] { global::JetBrains.Annotations.dh17u8.mf5ztghr("ɀɶɣɲɥɁɾɤɴɸɤɾɣɮɔɸɥɥɲɻɶɣɾɸɹ", 535) });
				iAttributePropMap.Add("ASPELLING_TAG", new string[1] { "_aspellingTag" });
				iAttributePropMap.Add("SPELL_TAG_SOUNDEX", new string[1] { "_spellTagSoundex" });
				iAttributePropMap.Add("CALIB_DATA_IN_ID", new string[1] { "_input" });
				iAttributePropMap.Add("APP_ID", new string[1] { "_sourceApp" });
				// Columns with the _ST or _CT prefix map to the same name with _tE_ put in front,
				// for example _STPublishUser becomes _tE_STPublishUser. The _STIsProcessed entry
				// takes its property name from the helper instead.
				iAttributePropMap.Add("_STProcessUser", new string[1] { "_tE_STProcessUser" });
				iAttributePropMap.Add("_STPublishUser", new string[1] { "_tE_STPublishUser" });
				iAttributePropMap.Add("_STIsProcessed", new string[1] { global::JetBrains.Annotations.dh17u8.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938) });
				iAttributePropMap.Add("_STIsPublished", new string[1] { "_tE_STIsPublished" });
				iAttributePropMap.Add("_STProcessStamp", new string[1] { "_tE_STProcessStamp" });
				iAttributePropMap.Add("_STPublishStamp", new string[1] { "_tE_STPublishStamp" });
				iAttributePropMap.Add("_STProcessVersion", new string[1] { "_tE_STProcessVersion" });
				iAttributePropMap.Add("_STPublishVersion", new string[1] { "_tE_STPublishVersion" });
				iAttributePropMap.Add("_STCommitWorkCtx", new string[1] { "_tE_STCommitWorkCtx" });
				iAttributePropMap.Add("_STIsFromStarfishDb", new string[1] { "_tE_STIsFromStarfishDb" });
				iAttributePropMap.Add("_STDeleteStamp", new string[1] { "_tE_STDeleteStamp" });
				iAttributePropMap.Add("_STMultiROUid", new string[1] { "_tE_STMultiROUid" });
				iAttributePropMap.Add("_STSourceRoId", new string[1] { "_tE_STSourceRoId" });
				iAttributePropMap.Add("_CTCi", new string[1] { "_tE_CTCi" });
				iAttributePropMap.Add("CONN_ID", new string[1] { "_connectivityId" });
				// Lower-case columns that end in an underscore map to camel-case property names,
				// for example last_update_stamp_ becomes _lastUpdateStamp.
				iAttributePropMap.Add("create_user_", new string[1] { "_createUser" });
				iAttributePropMap.Add("create_stamp_", new string[1] { "_createStamp" });
				iAttributePropMap.Add("last_update_user_", new string[1] { "_lastUpdateUser" });
				iAttributePropMap.Add("last_update_stamp_", new string[1] { "_lastUpdateStamp" });
				iAttributePropMap.Add("delete_stamp_", new string[1] { "_deleteStamp" });
				iAttributePropMap.Add("multi_ro_uid_", new string[1] { "_multiROuid" });
				iAttributePropMap.Add("security_class_", new string[1] { "_securityClass" });
				// The keys built with 46764 and 19338 are the same helper calls that
				// TeOutputModelData and TeInputModelData use to read their key attributes from the
				// root part.
				iAttributePropMap.Add(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 41979), new string[1] { global::JetBrains.Annotations.dh17u8.mf5ztghr("", 1007) });
				iAttributePropMap.Add(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 42585), new string[1] { global::JetBrains.Annotations.dh17u8.mf5ztghr("", 59124) });
				iAttributePropMap.Add(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 46764), new string[1] { global::JetBrains.Annotations.dh17u8.mf5ztghr("", 36419) });
				iAttributePropMap.Add(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 19338), new string[1] { global::JetBrains.Annotations.dh17u8.mf5ztghr("", 60476) });

				// All column mappings are stored under string.Empty, which is the only part key in
				// the map.
				s_partToAttributePropertyPairsMap.Add(string.Empty, iAttributePropMap);
			}

			return s_partToAttributePropertyPairsMap;
		}
        /// <summary>
		/// Get input collection of calibration test data.
		/// </summary>
		/// <value>Test data collection</value>
		private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<IImplCalibrationTestData> TeInputModelDataCollection()
		{
			// This stays null when there is no root part or when the key attribute is DBNull.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<IImplCalibrationTestData> memberObject_Sp = null;
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx partObj_Sp = GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.LOAD_FROM_DB_IF_NOT_IN_MEM);
			object attrValue2;
			// Presetting DBNull makes a missing root part take the same path as an unset
			// attribute.
			attrValue2 = global::System.DBNull.Value;
			if (partObj_Sp != null)
			{
				// The value is read with GetInt, and it is unboxed with an (int) cast further
				// down, so it must be either DBNull or an int.
				attrValue2 = partObj_Sp.GetInt(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 1541));
			}

			// DBNull.Value is a singleton, so comparing references is enough to detect an unset
			// attribute.
			if (global::System.DBNull.Value == attrValue2)
			{
				memberObject_Sp = null;
			}
			else
			{
				// The test data query is built against the StarfishMetaModel source with the
				// shared Starfish query factory. The key is then supplied to it as a parameter
				// operand.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query2 = CreateTestDataQuery(OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);

				// The value passed is the negation of the root part's IsNew flag, so a root part
				// that has not been saved yet passes false.
				bool isNew4 = !partObj_Sp.IsNew;
				// The key is wrapped as an INTEGER data value, then as a value operand. It fills
				// the query's single parameter, and the cast table reference names the table to
				// read.
				memberObject_Sp = QueryEntities<IImplCalibrationTestData>((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IQuery)query2).TableReference, query2, isNew4, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)attrValue2, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))) });

				// The cache state is set to FULL right after the query fills the collection.
				memberObject_Sp.CacheState = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCacheState.FULL;
			}

			// This runs on both branches, so the subscription call also receives null when no key
			// was found.
			SubscribeToObjectDeleted<IImplCalibrationTestData>(memberObject_Sp, this, OnInputModelDataCollectionItemDeleted);

			return memberObject_Sp;
		}
        /// <summary>
		/// Output model data.
		/// </summary>
		/// <value>CDR_Single_Point_Calibration_Output_Data</value>
		private IImplCalibrationFactorData TeOutputModelData()
		{
			IImplCalibrationFactorData memberObject_Sp = null;

			// As in the collection loader, DBNull marks both a missing root part and an unset key.
			object attributeIntegerValue = global::System.DBNull.Value;

			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx partObj_Sp = GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.LOAD_FROM_DB_IF_NOT_IN_MEM);
			if (partObj_Sp != null)
			{
				// Unlike the collection loader, this reads the attribute with Get rather than
				// GetInt. The untyped value is passed straight to CreateDataValue, marked as
				// INTEGER.
				attributeIntegerValue = partObj_Sp.Get(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 46764));
			}

			if (attributeIntegerValue != global::System.DBNull.Value)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = null;
				// The factor data query is built the same way as the test data query, but it
				// targets the calibration factor data table.
				query = CreateCalibrationFactorDataQuery(OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);

				if (memberObject_Sp == null)
				{
					// QueryEntity returns a single matching calibration factor data object rather
					// than a collection.
					memberObject_Sp = QueryEntity<IImplCalibrationFactorData>((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IQuery)query).TableReference, query, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(attributeIntegerValue, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))) });
				}
			}

			// OnOutputModelDataDeleted is attached to the result, including when the result is
			// null because the key was unset.
			SubscribeToObjectDeleted(memberObject_Sp, this, OnOutputModelDataDeleted);

			return memberObject_Sp;
		}
        /// <summary>
		/// Input model data.
		/// </summary>
		private IImplCalibrationFactorData TeInputModelData()
		{
			// This mirrors TeOutputModelData step for step. It differs only in the root part
			// attribute it reads and in the deletion handler it attaches.
			IImplCalibrationFactorData memberObject_Sp = null;

			object attributeIntegerValue = global::System.DBNull.Value;

			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx partObj_Sp = GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.LOAD_FROM_DB_IF_NOT_IN_MEM);
			if (partObj_Sp != null)
			{
				// This attribute key matches the last helper-named column in the column map.
				attributeIntegerValue = partObj_Sp.Get(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 19338));
			}

			if (attributeIntegerValue != global::System.DBNull.Value)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = null;
				// The query reads from the same calibration factor data table as
				// TeOutputModelData, so the two loaders are told apart only by the key value.
				query = CreateCalibrationFactorDataQuery(OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);

				if (memberObject_Sp == null)
				{
					// The key is supplied as an INTEGER operand, so a key stored under another
					// type depends on CreateDataValue to handle it.
					memberObject_Sp = QueryEntity<IImplCalibrationFactorData>((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IQuery)query).TableReference, query, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] { Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(attributeIntegerValue, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, global::JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))) });
				}
			}

			// OnInputModelDataDeleted is attached here, the counterpart of the output loader's
			// handler.
			SubscribeToObjectDeleted(memberObject_Sp, this, OnInputModelDataDeleted);

			return memberObject_Sp;
		}
	}
}
