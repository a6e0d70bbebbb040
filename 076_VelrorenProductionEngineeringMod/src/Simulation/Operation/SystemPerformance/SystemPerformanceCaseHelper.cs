using System;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    /// <summary>
    /// Methods for manipulating case ids (e.g. '{"node1", "node2"}_1' is a valid case id) or SystemPerformanceCase.
    /// </summary>
    public static class SystemPerformanceCaseHelper
    {
        #region Public, Constants

        // A constant string used in the case xml of a sys perf to specify the case id
        private const string CaseIdAttribute = "CaseId";

        // The character between two different segments of a case identifier
        private const char CaseIdSeparator = '_';

        private const int InvalidIndex = -1;

        /// <summary>
        /// Returns the SystemPerformanceCase that has the provided case id.
        /// </summary>
        /// <param name="caseId">The case id.</param>
        /// <returns>The SystemPerformanceCase that has the provided case id.</returns>
        public static SystemPerformanceCase GetCaseFromCaseId(string caseId)
        {
            var caseIndex = GetCaseIndexFromCaseId(caseId);

            string caseName = caseIndex == InvalidIndex
            ? CoreResourceStrings.SystemPerformance_CaseTemplateName
            : string.Format(CoreResourceStrings.SystemPerformance_CaseNameFormat, CoreResourceStrings.SystemPerformance_CaseTemplateName, caseIndex);

            return new SystemPerformanceCase(caseId, caseName, caseIndex);
        }
        #endregion Public, Constants

        #region Public, Methods

        /// <summary>
        /// Returns a string specifying a case from the specified index.
        /// </summary>
        /// <param name="index">Index of the case.</param>
        /// <returns>A string specifying a case corresponding to the case index</returns>
        public static string GenerateCaseId(int index)
        {
            return string.Format(InternalName.CaseIdFormat, "SystemPerformance", CaseIdSeparator, index);
        }

        /// <summary>
        /// Returns a case that corresponds to the specified case index
        /// </summary>
        /// <param name="caseIndex">The index of the case</param>
        /// <returns>The system performance case.</returns>
        public static SystemPerformanceCase GetCaseFromCaseIndex(int caseIndex)
        {
            var id = GenerateCaseId(caseIndex);
            return GetCaseFromCaseId(id);
        }

        /// <summary>
        /// Returns a case id from the specified string
        /// </summary>
        /// <param name="caseId">The string to be used in creating the case id</param>
        /// <returns>The integer index from the case id, or -1 if there is no index.</returns>
        public static int GetCaseIndexFromCaseId(string caseId)
        {
            var splittedCaseId = caseId.Split(CaseIdSeparator);
            if (splittedCaseId.Length <= 1)
            {
                return InvalidIndex;
            }

            if (!int.TryParse(splittedCaseId[1], out var caseIndex))
            {
                caseIndex = InvalidIndex;
            }
            return caseIndex;
        }

        /// <summary>
        /// Get the case id from a result
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>The case id.</returns>
        public static string GetCaseIdFromResult(Result result)
        {
            return GetCaseIdFromDescription(result.Description);
        }

        /// <summary>
        /// Get the case id from a description.
        /// </summary>
        /// <param name="description">Description.</param>
        /// <returns>The case id.</returns>
        public static string GetCaseIdFromDescription(string description)
        {
            var descriptionList = description.Split(';');
            var caseIdString = descriptionList.FirstOrDefault(s => s.Contains(CaseIdAttribute));
            if (caseIdString == null)
            {
                return string.Empty;
            }
            descriptionList = caseIdString.Split('=');

            return descriptionList[1];
        }

        /// <summary>
        /// Gets the profile key from the result.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>a pair of string key and SystemPerformanceCase.</returns>
        public static (string ProfileKey, SystemPerformanceCase ProfileCase ) GetProfileKeyFromResult(Result result)
        {
            var profileKey = result.Name;
            var systemPerformanceCase = GetCaseFromResult(result);
            if (systemPerformanceCase != null && !systemPerformanceCase.IsEmpty)
            {
                profileKey = systemPerformanceCase.CaseName + "_" + result.Name;
            }

            return (profileKey, systemPerformanceCase);
        }

        /// <summary>
        /// Gets the case from the result.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>SystemPerformanceCase.</returns>
        public static SystemPerformanceCase GetCaseFromResult(this Result result)
        {
            return GetCaseFromDescription(result.Description);
        }

        /// <summary>
        /// Gets the case from the result name.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>SystemPerformanceCase.</returns>
        public static SystemPerformanceCase GetCaseFromResultName(Result result)
        {
            var description = result.Name;
            if (!string.IsNullOrEmpty(description))
            {
                return GetCaseFromCaseId(description);
            }

            return null;
        }

        /// <summary>
        /// Gets the case from the description.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <returns>SystemPerformanceCase.</returns>
        public static SystemPerformanceCase GetCaseFromDescription(string description)
        {
            var caseId = GetCaseIdFromDescription(description);

            if (!string.IsNullOrEmpty(caseId))
            {
                return GetCaseFromCaseId(caseId);
            }

            return null;
        }

        /// <summary>
        /// Adds the case id to description.
        /// </summary>
        /// <param name="systemPerformanceSensitivityAndCaseDataProvider">The system performance sensitivity and case data provider.</param>
        /// <param name="description">The description.</param>
        /// <returns>CaseId append with the description.</returns>
        public static string AddCaseIdToDescription(ISystemPerformanceCaseResult systemPerformanceSensitivityAndCaseDataProvider, string description)
        {
            if (systemPerformanceSensitivityAndCaseDataProvider == null || systemPerformanceSensitivityAndCaseDataProvider.IsEmpty)
            {
                return description;
            }
            return description + ";CaseId=" + systemPerformanceSensitivityAndCaseDataProvider.CaseId;
        }
        #endregion Public, Methods
    }
}
