/*
 * Maps a model item's runtime type to a delegate that creates a keyword converter, with
 * MultiphaseBooster as the only registered type. The booster converter writes an extra separator
 * before an inactive booster. It then asks the booster's selected parameter bag for the
 * type-specific converter and appends that converter's keyword text and a closing separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.KeywordConverters
{
    class MultiphaseBoosterKeywordConverterFactory : IKeywordConverterFactory
    {
        /// <summary>
        /// Keys are exact runtime types, because lookup uses item.GetType(), so a subclass of a
        /// registered type finds no entry.
        /// </summary>
        private readonly Dictionary<Type, Func<IKeywordConverter>> _converters;

        public MultiphaseBoosterKeywordConverterFactory() : base()
        {
            _converters = new Dictionary<Type, Func<IKeywordConverter>>();
            AddConverter(typeof(MultiphaseBooster), ()
                => new MultiphaseBoosterKeywordConverter());
        }
        private void AddConverter(Type itemType, Func<IKeywordConverter> converterFactory)
        {
            // The indexer assignment replaces any delegate already registered for the type instead
            // of throwing on a duplicate.
            _converters[itemType] = converterFactory;
        }

        public IKeywordConverter GetKeywordConverter(ModelItem item)
        {
            Func<IKeywordConverter> converterDelegate;
            // When the type is not registered, TryGetValue leaves the delegate null, so the method
            // returns null rather than throwing.
            _converters.TryGetValue(item.GetType(), out converterDelegate);
            if (converterDelegate == null)
            {
                return null;
            }

            // Each call invokes the factory delegate, so every item gets a new converter instance.
            return converterDelegate();
        }
    }

    internal class MultiphaseBoosterKeywordConverter : IKeywordConverter
    {
        public void ToKeywords(NamedItem item, StringBuilder sb, IKeywordLiteralsProvider literalsProvider, ISubcodeProvider subcodeProvider, IWriter writer, Dictionary<int, KeywordInfo> keywordInfo, double ambientTemp, double ambientVelocity)
        {
            // The cast throws InvalidCastException if this converter is handed anything other than
            // a MultiphaseBooster.
            var booster = (MultiphaseBooster)item;
            if (!booster.IsActive)
            {
                sb.Append(literalsProvider.LineSeparator);
            }

            // The parameter bag chooses the concrete converter, such as the generic, MelteTo
            // booster or wet gas compressor variant, and passes it the writer and the shared
            // keywordInfo map.
            var converter = booster.SelectedParameterBag.GetKeywordConverter(writer, keywordInfo);
            sb.AppendFormat(converter.ToKeywords(subcodeProvider, ambientTemp, ambientVelocity));
            sb.Append(literalsProvider.LineSeparator);
        }
    }
}
