// Written for the build: the members that the parts of WellStringSeabedImpl call and that no part
// declares. The relation queries are the parts' own (the relationship name, then the well string's
// id); Data holds the names that part 8 reads, each its own name (the Seabed model's names are hidden).
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    public partial class WellStringSeabedImpl
    {
        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        private static class Data
        {
            internal const string Modelbase_id = "Modelbase_id";
            internal const string PROP_BHO_OR_TRANSFERPOINT = "PROP_BHO_OR_TRANSFERPOINT";
            internal const string PROP_BOREHOLE_ID = "PROP_BOREHOLE_ID";
            internal const string PROP_BORE_ID = "PROP_BORE_ID";
            internal const string PROP_ID = "PROP_ID";
            internal const string PROP_MODEL_TYPE = "PROP_MODEL_TYPE";
            internal const string PROP_NAME = "PROP_NAME";
            internal const string PROP_RETURNLINE = "PROP_RETURNLINE";
            internal const string PROP_SCHEMA_TYPE = "PROP_SCHEMA_TYPE";
            internal const string PROP_SOURCE_ID = "PROP_SOURCE_ID";
            internal const string PROP_TYPE = "PROP_TYPE";
            internal const string Relation_STREAM_MEASUREMENTS = "Relation_STREAM_MEASUREMENTS";
            internal const string Relation_WELLSTRING_MEASUREMENTS = "Relation_WELLSTRING_MEASUREMENTS";
            internal const string Relation_WELLSTRING_TUBINGSECTIONS = "Relation_WELLSTRING_TUBINGSECTIONS";
            internal const string TOGS_DATABASE_NAME = "TOGS_DATABASE_NAME";
            internal const string WellString_BhoOrTransferPoint = "WellString_BhoOrTransferPoint";
            internal const string WellString_Borehole_Id = "WellString_Borehole_Id";
            internal const string WellString_DownholeEquipment = "WellString_DownholeEquipment";
            internal const string WellString_Measurements = "WellString_Measurements";
            internal const string WellString_SchemaType = "WellString_SchemaType";
            internal const string WellString_Sections = "WellString_Sections";
            internal const string WellString_StreamOutlet = "WellString_StreamOutlet";
            internal const string WellString_Type = "WellString_Type";
            internal const string well_string_well_string_id = "well_string_well_string_id";
        }

        private DomainObjectCollection<IImplEquipment> CreateDownholeEquipmentCollection()
        {
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.IfNeeded);
            if (rootPart == null || rootPart.IsNew)
            {
                return DomainObjectCollectionFactory<IImplEquipment>.NewCollection();
            }
            ISelectQuery query = SelectWellStringPartsByRelationship(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            DomainObjectCollection<IImplEquipment> result = QueryEntities<IImplEquipment>((ISimpleTableReference)query.TableReference, query, true, new IValueOperand[]
            {
                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(Data.WellString_DownholeEquipment)),
                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(rootPart.GetInt(Data.Modelbase_id)))
            });
            result.CacheState = CollectionCacheState.Filled;
            SubscribeToObjectDeleted(result, this, _DownholeEquipment_ElementReferenceDeletedHandler);
            return result;
        }

        private static void _StreamOutlet_ObjectDeletedHandler(object source, ObjectDeletedDispatchedEventArgs e)
        {
            ((WellStringSeabedImpl)e.TargetObject).UncacheStreamOutlet(true);
        }

        private void _Borehole_cache_ObjectDeleted(object deletedObject, EventArgs e)
        {
            UncacheBorehole(true);
        }

        private void _DownholeEquipment_cache_ElementReferenceDeleted(object deletedObject, EventArgs e)
        {
            UncacheDownholeEquipment(true);
        }

        private void _Measurements_cache_ElementReferenceDeleted(object deletedObject, EventArgs e)
        {
            UncacheMeasurements(true);
        }

        private void _Sections_cache_ElementReferenceDeleted(object deletedObject, EventArgs e)
        {
            UncacheSections(true);
        }
    }
}
