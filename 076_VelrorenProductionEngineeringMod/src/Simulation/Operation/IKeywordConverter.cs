using System.Collections.Generic;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Converts a model item into engine keywords.
    /// </summary>
    internal interface IKeywordConverter
    {
        /// <summary>
        /// Appends the item's keywords to stringBuilder and records each one in keywordInfo by Uid;
        /// ambient temperature and velocity are passed in as well.
        /// </summary>
        void ToKeywords(NamedItem item, StringBuilder stringBuilder, ILiteralsProvider literalsProvider, ISubcodeProvider subcodeProvider,
            Writers.IWriter writer, Dictionary<int, KeywordInfo> keywordInfo, double ambientTemp, double ambientVelocity);
    }

    /// <summary>
    /// Provides the literals used when writing keywords.
    /// </summary>
    internal interface ILiteralsProvider
    {
        /// <summary>
        /// Text put between written lines.
        /// </summary>
        string LineSeparator { get; }
    }

    /// <summary>
    /// Gets the keyword converter of a model item.
    /// </summary>
    internal interface IKeywordConverterProvider
    {
        /// <summary>
        /// Picks the converter that writes keywords for the given model item.
        /// </summary>
        IKeywordConverter GetKeywordConverter(ModelItem item);
    }
}
