using System;
using Velroren.Production.Engineering.Model.StandardDomain;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Model object property or interface attribute which may be used to manualy annotate a variable as engine sensitiviuty.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Interface, AllowMultiple=false, Inherited=true)]
    public sealed class SensitivityAttribute : Attribute
    {
        private string m_engineKeyword;
        private string m_mainCode;


        /// <summary>
        /// Creates a new attribute with neither engine keyword nor product id specified. These must then be specified by datahelper.
        /// </summary>
        public SensitivityAttribute() 
        { }

        /// <summary>
        /// Creates a new attribute that will signify a sensitiviuty variable usually used for publishing (ie it has engine code specified).
        /// </summary>
        /// <param name="engineKeyword"></param>
        /// <param name="mainCode"></param>
        public SensitivityAttribute(string engineKeyword, string mainCode)
        {
            m_engineKeyword = engineKeyword;
            m_mainCode = mainCode;
        }

        /// <summary>
        /// Engine keywords of the sensitivity variable as a comma-separated sequence. Sample values are "HYDRATE" or "DH_PIPELINE_TOP_PRESSURE".
        /// </summary>
        // [Sensitivity(new object[] { keyword, mainCode })], as PCP gives them.
        public SensitivityAttribute(object[] keywordAndMainCode)
            : this((string)keywordAndMainCode[0], (string)keywordAndMainCode[1])
        { }

        public string EngineKeyword
        {
            get { return m_engineKeyword; }
            set { m_engineKeyword = value; }
        }

        /// <summary>
        /// Comma-separated sequence of product ids asabbreviated to single letters. In most real situations this will be just one product id.
        /// </summary>
        public string MainCode
        {
            get { return m_mainCode; }
            set { m_mainCode = value; }
        }


    }
}
