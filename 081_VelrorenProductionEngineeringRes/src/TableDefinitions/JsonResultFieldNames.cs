/*
 * Holds the field names used for result data stored as JSON, kept as constants so code can refer
 * to them by name.
 */
namespace Velroren.Production.Engineering.ResultsDatabase.TableDefinitions
{
    public static class JsonResultFieldNames
    {
        public const string Dictionary = "DictionaryKey";
        public const string Measurement = "ItemValueMeasurement";
        public const string ParentId = "Parent_Id";
        public const string IsTabular = "IsTabular";
        /// <summary>
        /// Several values differ from their constant names, such as UniqueId mapping to
        /// "DurableId". Changing a value changes the field name itself, not just the constant.
        /// </summary>
        public const string UniqueId = "DurableId";
        public const string Name = "Name";
        public const string Index = "TheIndex";
        public const string ItemType = "ItemType";
        public const string Description = "Description";
        public const string ItemValueType = "ItemValueType";
        public const string Data = "Data";
        public const string HasSpotReport = "HasSpotReport";
        public const string ResultType = "ResultType";
        public const string Comments = "Comments";
        public const string InvolvedEntities = "InvolvedEntities";
    }
}
