/*
 * Writes the plugin keyword. GetMainCode gives the keyword's main code, and each Append method
 * adds one sub-code/value pair through the inherited AppendSubCodeKeyword. The file name, title
 * and options are first wrapped by the mf5ztghr("", 19508) pattern, and the description is placed
 * between two copies of the mf5ztghr("", 48195) text. Name, function name, linkage info and
 * entry-point type go in unchanged.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using JetBrains.Annotations;
using static JetBrains.Annotations.dh17u8;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter
{
    internal class PluginKeyword : fal1s51nawazaj4ild5yu
    {
        #region Protected Methods
        protected override string GetMainCode()
        {
            return JetBrains.Annotations.dh17u8.mf5ztghr("", 30326);
        }
        #endregion  Protected Methods

        #region Public Methods
        /// <summary>
        /// The file name is wrapped by the mf5ztghr("", 19508) pattern before it is added.
        /// </summary>
        public void AppendPluginFileName(string value)
        {
            value = string.Format(mf5ztghr("", 19508), value);
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("", 41914), value);
        }

        public void AppendName(string value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("", 11220), value);
        }

        public void AppendFunctionName(string value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("", 3826), value);
        }

        public void AppendLinkageInfo(string value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("", 2359), value);
        }

        public void AppendEntryPointType(string value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("", 57858), value);
        }
        /// <summary>
        /// The description is enclosed by adding the same text before and after it, not through the
        /// pattern the other methods use.
        /// </summary>
        public void AppendDescription(string value)
        {
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("", 11242), JetBrains.Annotations.dh17u8.mf5ztghr("", 48195) + value + JetBrains.Annotations.dh17u8.mf5ztghr("", 48195));
        }
        /// <summary>
        /// The title is wrapped by the same pattern as the file name.
        /// </summary>
        public void AppendTitle(string value)
        {
            value = string.Format(mf5ztghr("", 19508), value);
            AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("", 23147), value);
        }
        /// <summary>
        /// The options are written only when the value has two or more characters; an empty or
        /// one-character value is dropped with nothing written. value must not be null.
        /// </summary>
        public void AppendOptions(string value)
        {
            if (value.Length > 1)
            {
                value = string.Format(mf5ztghr("", 19508), value);
                AppendSubCodeKeyword(JetBrains.Annotations.dh17u8.mf5ztghr("", 49093), value);
            }
        }
        #endregion Public Methods
    }
}
