/*
 * Sorts the Curve elements of one Y axis into a CurveContainers element. Convert first makes one
 * container per distinct variable name from GetUniqueEntities and keeps them in a map. It then
 * asks BuildSplitByData whether the axis is auto-grouped. Each curve goes either to the split-by
 * container, when its variable and group names match the auto-group settings, or to its variable's
 * container together with an entity identifier. The split-by container, when present, is written
 * before the per-variable containers.
 */
using Velroren.Production.Ofm.UpgradeTo2017.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineCurveContainerConverter
    {
        public static XElement Convert(XElement yAxis)
        {
            XElement result = new XElement("CurveContainers", "");
            var curves = yAxis.Descendants("Curve").ToList();
            // Per-variable containers take ids 0, 1, 2 and so on. The final count is handed to
            // BuildSplitByData, so with two variables the split-by container and its identifier
            // both get id 2.
            int count = 0;
            var entitiesMap = new Dictionary<string, EntityData>();
            foreach (string entity in GetUniqueEntities(yAxis))
            {
                var element = new EntityData();
                // Entities come from EntityProperties rather than from curves, so this seed curve
                // can be null when no curve carries that variable name.
                XElement curve = yAxis.Descendants("Curve").FirstOrDefault(x => x.GetValue("VariableName", "") == entity);
                var cc = LineOfmCurveContainerConverter.Convert(yAxis, curve, count, new SplitByData(false));
                element.CurveContainer = cc;
                entitiesMap.Add(entity, element);
                count++;
            }

            SplitByData data = BuildSplitByData(yAxis, curves, count);
            if(data.IsSplitBy)
            {
                result.Add(data.SplitByContainer);
            }
            foreach (XElement curveEntry in curves)
            {
                // The container is checked as well as the flag because BuildSplitByData leaves it
                // null when there is no ALL IN GROUP curve; such curves then fall through to their
                // variable's container. The NonEmpty defaults differ from the empty defaults used
                // for the auto-group names, so a default on both sides never counts as a match.
                if (data.IsSplitBy && data.SplitByContainer != null && data.VariableName == curveEntry.GetValue("VariableName", "NonEmpty")
                    && data.CategoryName == curveEntry.GetValue("GroupName", "NonEmpty"))
                {
                    // The ALL IN GROUP curve already seeded the split-by container, so it is not
                    // added again as a curve.
                    if (curveEntry.GetValue("EntityName", "") != "ALL IN GROUP")
                    {
                        data.SplitByContainer.GetSubElement("Curves").Add(
                            LineOfmCurveBaseConverter.Convert(yAxis, curveEntry));
                    }
                }
                else
                {
                    EntityData entityContainer;
                    // Curves whose variable name is not in the map are dropped without output.
                    if (entitiesMap.TryGetValue(curveEntry.GetValue("VariableName", ""), out entityContainer))
                    {
                        entityContainer.CurveContainer.GetSubElement("EntityIdentifiers").Add(
                            LineEntityIdentifierConverter.Convert(curveEntry, entityContainer.Count));
                        entityContainer.CurveContainer.GetSubElement("Curves").Add(
                            LineOfmCurveBaseConverter.Convert(yAxis, curveEntry));
                        // Count numbers identifiers within one container, so each container's
                        // identifiers are indexed independently.
                        entityContainer.Count++;
                    }
                }
            }

            foreach (EntityData entityData in entitiesMap.Values)
            {
                result.Add(entityData.CurveContainer);
            }
            return result;
        }

        /// <summary>
        /// IsSplitBy is true only when AutoGroupFlag reads "1". The returned data keeps the
        /// auto-group variable and category names, which Convert uses for matching.
        /// </summary>
        public static SplitByData BuildSplitByData(XElement yAxis, IEnumerable<XElement> curves, int count)
        {
            var data = new SplitByData(false);
            var yAxisData = yAxis.GetSubElement("YAxisData");
            if (yAxisData.GetValue("AutoGroupFlag", "0") == "1")
            {
                data = new SplitByData(true);
                data.VariableName = yAxisData.GetValue("AutoGroupVariableName", "");
                data.CategoryName = yAxisData.GetValue("AutoGroupCategoryName", "");
                var curve = curves.FirstOrDefault(x => x.GetValue("EntityName", "") == "ALL IN GROUP");
                if (curve != null)
                {
                    var result = LineOfmCurveContainerConverter.Convert(yAxis, curve, count, data);
                    result.GetSubElement("EntityIdentifiers").Add(
                        BuildEntityIdentifier(count, data));
                    data.SplitByContainer = result;

                }
            }
            return data;
        }

        /// <summary>
        /// Collects the VariableName values of EntityProperties elements that are not directly
        /// under XVariable, in first-seen order. For example, Oil, Gas, Oil gives Oil, Gas. Convert
        /// depends on this deduplication because Dictionary.Add throws on a repeated key.
        /// </summary>
        public static List<string> GetUniqueEntities(XElement yAxis)
        {
            var curves = yAxis.Descendants("EntityProperties");
            List<string> result = new List<string>();
            foreach(var x in curves)
            {
                if (x.Parent == null || x.Parent.Name != "XVariable")
                {
                    var entityStr = x.GetValue("VariableName", "");
                    if (!result.Contains(entityStr))
                    {
                        result.Add(entityStr);
                    }
                }
            }
            return result; 
        }


        /// <summary>
        /// Builds the category identifier for the split-by container. Entity and display names stay
        /// empty, and CategoryValueName carries the auto-group category.
        /// </summary>
        public static XElement BuildEntityIdentifier(int count, SplitByData data)
        {
            var result = new XElement("EntityIdentifier", "");
            result.Add(new XAttribute("id", count));
            result.Add(new XAttribute("ElementType", "Velroren.Production.Ofm.Charts.Common.Models.EntityIdentifier"));
            result.Add(new XAttribute("AssemblyName", "Velroren.Production.Ofm.Charts.Common, Version=1.0.0.0, Culture=neutral, PublicKeyToken=fe97e6faa0a69b90"));
            result.Add(new XElement("IsCurrentEntity", "No"));
            result.Add(new XElement("CategoryTypeName", "Category"));
            result.Add(new XElement("CategoryValueName",data.CategoryName));
            result.Add(new XElement("EntityName", ""));
            result.Add(new XElement("DisplayName", ""));
            return result;
        }
    }
}
