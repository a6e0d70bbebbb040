// Written for this build: the first commit's scatter chart (SessionState) keeps the data of its
// points in this class but no part holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.ScatterChart.ViewModels
{
    /// <summary>
    /// The results of the scatter chart's variables (X, Y and the colour-by and size-by ones), per
    /// entity and date, turned into points: at a date, each entity with a value of any variable
    /// gives one point (NaN where a variable has no value at that date).
    /// </summary>
    public class ScatterSeriesDataContainer
    {
        /// <summary>Each entity's values by date, in the order of Variables.</summary>
        private readonly Dictionary<string, Tuple<Entity, SortedDictionary<DateTime, double[]>>> samples =
            new Dictionary<string, Tuple<Entity, SortedDictionary<DateTime, double[]>>>();

        public ScatterSeriesDataContainer(Dictionary<ContainerVariableViewModel, List<AnalysisResult>> results)
        {
            Variables = results.Keys.ToArray();
            VariableRanges = new RangeDouble[Variables.Length];
            for (var i = 0; i < Variables.Length; i++)
            {
                var range = new RangeDouble();
                foreach (var result in results[Variables[i]])
                {
                    var entity = result.EntityPair?.Entity;
                    if (entity == null || result.SampleTimes == null || result.ValuesAsObjects == null)
                    {
                        continue;
                    }

                    var byDate = GetSamples(entity);
                    for (var j = 0; j < result.SampleTimes.Count && j < result.ValuesAsObjects.Count; j++)
                    {
                        var value = ToDouble(result.ValuesAsObjects[j]);
                        if (!byDate.TryGetValue(result.SampleTimes[j], out var values))
                        {
                            values = Enumerable.Repeat(double.NaN, Variables.Length).ToArray();
                            byDate.Add(result.SampleTimes[j], values);
                        }
                        values[i] = value;
                        if (!double.IsNaN(value) && !double.IsInfinity(value))
                        {
                            range.SetRange(value);
                        }
                    }
                }
                VariableRanges[i] = range;
            }
        }

        /// <summary>The variables in the order of VariableRanges.</summary>
        public ContainerVariableViewModel[] Variables { get; }

        /// <summary>The range of each variable's values (RangeDouble.DefaultRange when it has none).</summary>
        public RangeDouble[] VariableRanges { get; }

        /// <summary>Every date that some entity has a value at, in order.</summary>
        public IEnumerable<DateTime> DateTimes => samples.Values.SelectMany(x => x.Item2.Keys).Distinct().OrderBy(x => x);

        /// <summary>
        /// The points at a date, by entity name; false when no entity has a value then.
        /// </summary>
        public bool TryGetPlotItemsAtTime(DateTime date, out Dictionary<string, ScatterSeriesItem> items)
        {
            items = new Dictionary<string, ScatterSeriesItem>();
            foreach (var entry in samples)
            {
                if (entry.Value.Item2.TryGetValue(date, out var values))
                {
                    items.Add(entry.Key, CreateItem(entry.Value.Item1, date, values));
                }
            }
            return items.Count > 0;
        }

        /// <summary>
        /// The points of the item's entity at every date it has values, in date order.
        /// </summary>
        public List<ScatterSeriesItem> GetEntityTimeHistory(ScatterSeriesItem item)
        {
            if (item?.Entity == null || !samples.TryGetValue(item.Entity.Name, out var entity))
            {
                return new List<ScatterSeriesItem>();
            }
            return entity.Item2.Select(x => CreateItem(entity.Item1, x.Key, x.Value)).ToList();
        }

        private SortedDictionary<DateTime, double[]> GetSamples(Entity entity)
        {
            if (!samples.TryGetValue(entity.Name, out var entry))
            {
                entry = Tuple.Create(entity, new SortedDictionary<DateTime, double[]>());
                samples.Add(entity.Name, entry);
            }
            return entry.Item2;
        }

        private ScatterSeriesItem CreateItem(Entity entity, DateTime date, double[] values)
        {
            return new ScatterSeriesItem
            {
                Entity = entity,
                EntityIdentifier = entity.ToEntityIdentifier(),
                DisplayEntityName = entity.Name,
                Date = date,
                XDate = date.ToOADate(),
                XValue = ValueOf(ViewModelVariableType.X, values),
                YValue = ValueOf(ViewModelVariableType.Y, values),
                ColorByValue = ValueOf(ViewModelVariableType.ColorBy, values),
                RadiusValue = ValueOf(ViewModelVariableType.SizeBy, values)
            };
        }

        private double ValueOf(ViewModelVariableType role, double[] values)
        {
            var index = Array.FindIndex(Variables, x => x.ViewModelVariableType == role);
            return index < 0 ? double.NaN : values[index];
        }

        /// <summary>A result's value as a number; NaN for none or for what is not a number.</summary>
        private static double ToDouble(object value)
        {
            if (value == null || value is string || value is DateTime)
            {
                return double.NaN;
            }
            try
            {
                return Convert.ToDouble(value);
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return double.NaN;
            }
        }
    }
}
