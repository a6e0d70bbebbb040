/*
 * Carries one result item's fields as read from the database; CreateScalarDataItem uses its id,
 * measurement, JSON Data and ResultValueType, and TabularData holds nested entries of the same
 * shape.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.ResultsDatabase.Helpers
{
    internal class DataItemValues
    {
        public DataItemType DataType { get; set; }

        public string ResultId { get; set; }

        public string ResultName { get; set; }

        public string ResultType { get; set; }

        public string ResultDescription { get; set; }

        public string ResultDictionaryKey { get; set; }

        public string ResultMeasurement { get; set; }

        public string Data { get; set; }

        public int Index { get; set; }

        public TypeCode ResultValueType { get; set; }

        public IEnumerable<DataItemValues> TabularData { get; set; }
    }
}
