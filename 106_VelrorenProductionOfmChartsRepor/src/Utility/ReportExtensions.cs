/*
 * Converts Infragistics cross-field record filter trees to and from the CrossFieldFilter model,
 * and back again. A leaf becomes a field name, an operator name, an operand string and a type tag.
 * A group becomes a logical operator name plus a list of converted children, built by recursion.
 * On the way back, the tag picks how the operand string is parsed. Both public entry points catch
 * every exception and return null instead.
 */
using System.Windows.Media;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Common.Extensions;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using System.Windows;
using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Charts.Report.Utility
{
    public static class ReportExtensions
    {
        public static SolidColorBrush ToBrush(this Color color)
        {
            return new SolidColorBrush(color);
        }

        /// <summary>
        /// Any exception during conversion yields null for the whole tree. For example, a leaf with
        /// a null operand fails on ToString and produces null.
        /// </summary>
        public static CrossFieldFilter SerializeCrossFilters(this CrossFieldRecordFilterBase group)
        {
            try
            {
                return SerializeCrossFieldGroup(group);
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Returns null for a null input or an unknown filter subtype. Inside a group, that null is
        /// still added to FilterList.
        /// </summary>
        private static CrossFieldFilter SerializeCrossFieldGroup(CrossFieldRecordFilterBase group)
        {
            CrossFieldRecordFilter filter1 = group as CrossFieldRecordFilter;
            if (filter1 != null)
            {
                return new CrossFieldFilter()
                {
                    IsGroup = false,
                    FieldName = filter1.FieldName,
                    Operation = filter1.Operator.ToString(),
                    Operand = filter1.Operand.ToString(),
                    OperandType = GetOperandType(filter1.Operand)
                };
            }

            CrossFieldRecordFilterGroup group1 = group as CrossFieldRecordFilterGroup;
            if (group1 != null)
            {
                CrossFieldFilter filter = new CrossFieldFilter()
                {
                    IsGroup = true,
                    Logical = group1.LogicalOperator.ToString()
                };
                foreach (CrossFieldRecordFilterBase crossFieldRecordFilterBase in group1.Filters)
                {
                    filter.FilterList.Add(SerializeCrossFieldGroup(crossFieldRecordFilterBase));
                }

                return filter;
            }

            return null;
        }

        /// <summary>
        /// Types other than these four get an empty tag. The deserializer then leaves the operand
        /// as its string.
        /// </summary>
        private static string GetOperandType(object obj)
        {
            if (obj is string)
            {
                return "string";
            }
            if (obj is double)
            {
                return "double";
            }
            if (obj is System.DateTime)
            {
                return "datetime";
            }
            if (obj is int)
            {
                return "int";
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns a group only: a root that is a leaf turns into null through the "as" cast. A
        /// parse failure at any depth also yields null.
        /// </summary>
        public static CrossFieldRecordFilterGroup DeserializeCrossFieldGroup(this CrossFieldFilter filter)
        {
            try
            {
                return DeSerializeCrossFieldGroup(filter) as CrossFieldRecordFilterGroup;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// The operand starts as the stored string and is replaced only when the tag is "datetime",
        /// "double" or "int". The ToString and Parse calls both use the current culture. An
        /// operator name that does not match is passed to ParseEnum with Equals as the fallback.
        /// </summary>
        private static CrossFieldRecordFilterBase DeSerializeCrossFieldGroup(CrossFieldFilter filter)
        {
            if (!filter.IsGroup)
            {
                var lFilter = new CrossFieldRecordFilter()
                {
                    FieldName = filter.FieldName,
                    Operator = filter.Operation.ParseEnum<ComparisonOperator>(ComparisonOperator.Equals),
                    Operand = filter.Operand
                };

                if (filter.OperandType == "string")
                {
                    lFilter.Operand = filter.Operand;
                }
                if (filter.OperandType == "datetime")
                {
                    lFilter.Operand = System.DateTime.Parse(filter.Operand);
                }
                if (filter.OperandType == "double")
                {
                    lFilter.Operand = double.Parse(filter.Operand);
                }
                if (filter.OperandType == "int")
                {
                    lFilter.Operand = int.Parse(filter.Operand);
                }

                return lFilter;
            }
            if (filter.IsGroup)
            {
                // An unmatched logical operator name is passed to ParseEnum with Or as the
                // fallback.
                var lFilterGroup = new CrossFieldRecordFilterGroup
                {
                    LogicalOperator = filter.Logical.ParseEnum<LogicalOperator>(LogicalOperator.Or)
                };

                foreach (CrossFieldFilter crossFieldFilter in filter.FilterList)
                {
                    lFilterGroup.Filters.Add(DeSerializeCrossFieldGroup(crossFieldFilter));
                }
                return lFilterGroup;
            }

            return null;
        }
    }
}
