/*
 * Pairs a name with a ValueType. Both are set only in the constructor and have no setters.
 */
using System;

namespace Velroren.Production.Ofm.Charts.Report.Model
{
    public class HighlightCriteria
    {
        public string Name { get; }
        public ValueType ValueType { get; }

        public HighlightCriteria(string name, ValueType valueType)
        {
            Name = name;
            ValueType = valueType;
        }
    }
}
