/*
 * Reads a finished simulation's results from an engine for an ESP design sub-operation and writes
 * them into that sub-operation's ESPDesignResult inside one data transaction. RetrieveResults
 * first builds the system variable names and the case ids to read, then stores system results for
 * each case. It then asks the engine for branch profile data and adds profiles, inlet and outlet
 * streams, branch scalars and equipment results. Each piece of equipment is matched to a model
 * object by name and type, or else to a user-defined flow path node found through a well head. For
 * the initial nodal sub-operation, only cases whose name contains a marker string get profile and
 * equipment results.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
	public static partial class ResultsHelper
	{
		private const string DownholeCompletionType = "DCOMPLETION";

		private const string TubingType = "TUBING";

		private const string RodPumpType = "RODPUMP";

		private const string SeparatorType = "SEPARATOR";

        internal const string CaseProfilePlotVariableResults = "Case Profile Plot Variable Results";

        /// <summary>
        /// Returns false and writes nothing when there is no engine or no design operation. Every
        /// other path that returns does so with true, after committing the transaction.
        /// </summary>
        internal static bool RetrieveResults(Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.ESPDesignContext subOperation, EngineClient engineClient, int[] requestedCaseIds, System.Collections.Generic.IEnumerable<Velroren.Production.Engineering.Model.Infrastructure.IOutputVariable> outputVariables, out string errorMessage)
		{
			errorMessage = null;
			IEngine engine = engineClient;
			if (engine == null || subOperation.DesignOperation == null)
			{
				return false;
			}
			// Only System-type output variables are used here; these names are what the engine is
			// asked for when case info is requested.
			System.Collections.Generic.List<string> variableNames = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(outputVariables, (Velroren.Production.Engineering.Model.Infrastructure.IOutputVariable x) => x.VariableType == Velroren.Production.Engineering.Model.Infrastructure.OutputVariableType.System), (Velroren.Production.Engineering.Model.Infrastructure.IOutputVariable x) => x.Name));
			// The initial nodal operation adds each non-null nodal-analysis variable name not
			// already present, so the list has no duplicates from the map. Any other sub-operation
			// strips nodal-specific names instead.
			if (subOperation.SubOperationType == ESPSubOperationType.InitialNodalOperation)
			{
				foreach (ResultVariableInfo current in ResultMapping.NodalAnalysisSystemVarMap.Values)
				{
					if (current != null && !variableNames.Contains(current.Name))
					{
						variableNames.Add(current.Name);
					}
				}
			}
			else
			{
				variableNames.RemoveAll((string x) => ResultMapping.NodalAnalysisSpecificVariables.Contains(x));
			}
			int[] caseIds;
			Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.CaseInfo caseInfo;
			// Case ids are 1-based. When the largest requested id is zero or below, all cases are
			// read. For example, TotalCases 3 gives ids [1, 2, 3], and case info is fetched with
			// null ids. Otherwise the requested ids are used as given.
			if (System.Linq.Enumerable.Max(requestedCaseIds) <= 0)
			{
				caseInfo = engine.GetCaseInfo(variableNames.ToArray(), null);
				caseIds = new int[caseInfo.TotalCases];
				for (int i = 0; i < caseInfo.TotalCases; i++)
				{
					caseIds[i] = i + 1;
				}
			}
			else
			{
				caseIds = requestedCaseIds;
				caseInfo = engine.GetCaseInfo(variableNames.ToArray(), caseIds);
			}
			bool hasNodalCases = false;
			System.Collections.Generic.List<int> nodalCaseIds = new System.Collections.Generic.List<int>();
			// All result writes share this transaction. A path that throws leaves the using block
			// without reaching Commit.
			using (INuTransaction transaction = NuDataManager.NewTransaction())
			{
				ESPDesignResult designResult = subOperation.ESPDesignResult;
				IPipesimUnitsM service = Infrastructure.Basics.ServiceDirectory.GetService<IPipesimUnitsM>();
				foreach (int caseId in caseIds)
				{
					// A case with status -1 gets no system results. An empty CaseStatus array
					// skips system results for every case.
					if (caseInfo.CaseStatus.Count() > 0 && caseInfo.CaseStatus[caseId - 1] != -1)
					{
						Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.SystemResults tmpSystemRes = ConsolidateOutputVariablesCase(caseId, caseInfo);
						Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.VariableResults[] results = tmpSystemRes.Results;
						foreach (Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.VariableResults variableResults in results)
						{
							ConvertEngineValueToSI(service, variableResults, out var convertedValue);
							string outputVariableUnit = LookupVariableKey(outputVariables, variableResults.Name);
							// CaseGroupId is 1-based, hence the -1 when indexing the group names.
							string caseGroupName = caseInfo.CaseGroupNames[tmpSystemRes.CaseGroupId - 1];
							designResult.AddSystemResult(caseId, variableResults.Name, caseGroupName, outputVariableUnit, convertedValue, variableResults.Data);
						}
					}
					// Only the initial nodal operation goes on to inspect case names; every other
					// sub-operation moves to the next case here.
					if (subOperation.SubOperationType != ESPSubOperationType.InitialNodalOperation)
					{
						continue;
					}
					// ElementAtOrDefault yields null when the id is beyond the name list, and the
					// whitespace check then rejects it.
					string caseName = caseInfo.CaseName.ElementAtOrDefault(caseId - 1);
					if (!string.IsNullOrWhiteSpace(caseName) && caseName.Contains(dh17u8.mf5ztghr("", 3415)))
					{
						hasNodalCases = true;
						nodalCaseIds.Add(caseId);
					}
				}
				// If no case name matched the marker, only system results are kept and the method
				// commits and returns early. If some matched, profile data is restricted to those
				// case ids. Other sub-operations keep the full id set.
				if (subOperation.SubOperationType == ESPSubOperationType.InitialNodalOperation)
				{
					if (!hasNodalCases)
					{
						transaction.Commit();
						return true;
					}
					caseIds = nodalCaseIds.ToArray();
				}
				string[] cases = GetProfileVarList(outputVariables, null);
				Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.BranchData[] caseProfileData = engine.GetCaseProfileData(cases, caseIds);
				foreach (Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.BranchData branchData in caseProfileData)
				{
					// Branches with a negative status are skipped unless the design operation asks
					// for partial results.
					if (branchData.BranchResult.Status >= 0 || subOperation.DesignOperation.RetrievePartialResults)
					{
						string tmpCaseName = string.Empty;
						// A positive index names the case from CaseName at index-1. Zero or a
						// negative index gets a name formatted from the index itself.
						tmpCaseName = ((branchData.Index > 0) ? caseInfo.CaseName[branchData.Index - 1] : string.Format(dh17u8.mf5ztghr("", 27333), branchData.Index));
						// A branch contributes nothing when there are no case members, even after
						// passing the status check.
						if (caseInfo.NumberOfCaseMembers <= 0)
						{
							continue;
						}
						if (branchData.Profiles != null)
						{
							for (int k = 0; k < branchData.Profiles.Length; k++)
							{
								Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.ProfileData profileData = branchData.Profiles[k];
								ConvertEngineValueToSI(service, profileData, out var convertedValue);
								string outputVariableUnit = LookupVariableKey(outputVariables, profileData.Name);
								// User-defined profiles get a prefix on their name, so they are
								// stored under a different key than built-in profiles.
								string profileName = ((!profileData.IsUserDefined) ? profileData.Name : (lnvycvxzdhilmylf3 + profileData.Name));
								designResult.AddProfileResult(branchData.Index, profileName, outputVariableUnit, convertedValue, profileData.Data);
							}
						}
						ParseFStream(branchData.Index, dh17u8.mf5ztghr("", 8346), designResult, branchData.InletStream);
						ParseFStream(branchData.Index, dh17u8.mf5ztghr("", 32434), designResult, branchData.OutletStream);
						ParseBranchScalars(designResult, branchData);
						GetIdentifiersForCompressorComparison(subOperation.DesignOperation, branchData, out var wellHeadEquip, out var subseaEquipIndex, out var subEquipIndex, out var bottomWellHead, out var artificialFlowPosition, out var artificialFlowTypes);
						// wellHead keeps the last non-null comparison well head for later
						// equipment. The lookup by name and type gets only the current index's
						// well head, which may be null.
						WellHead wellHead = null;
						for (int l = 0; l < branchData.NumberOfEquipments; l++)
						{
							// Equipment numbers passed to the engine are 1-based.
							int equipmentNumber = l + 1;
							string equipmentType = GetMelteToType(engine, branchData.EquipmentTypes[l], branchData.Index, equipmentNumber);
							EquipmentResult melteToRsult = GetEquipResult(engine, equipmentType, branchData.Index, equipmentNumber);
							// Equipment with no engine result is skipped before the well head is
							// updated, so it never changes the carried well head.
							if (melteToRsult == null)
							{
								continue;
							}
							WellHead singleWellHeadFromEquipIndex = GetComparisonWellHead(l, wellHeadEquip, subseaEquipIndex, subEquipIndex, bottomWellHead, artificialFlowPosition, artificialFlowTypes);
							if (singleWellHeadFromEquipIndex != null)
							{
								wellHead = singleWellHeadFromEquipIndex;
							}
							INamedExtension namedExtension = FindEquipmentByNameAndType(subOperation.DesignOperation, branchData.EquipmentNames[l], equipmentType, singleWellHeadFromEquipIndex);
							IEquipmentDescription equipmentDescription = CreateEquipmentDescription(namedExtension, branchData.EquipmentNames[l], wellHead, subOperation.UserDefinedFlowPathNodes);
							GetEquipmentResultItems(designResult, branchData.Index, melteToRsult, equipmentDescription, tmpCaseName);
						}
					}
				}
				transaction.Commit();
				return true;
			}
		}

		/// <summary>
		/// Returns the branch's type name unchanged, unless it equals one specific marker. In that
		/// case the engine is asked for the type of that case and equipment number.
		/// </summary>
		private static string GetMelteToType(IEngine tespObject, string predecessorTypeName, int caseId, int lastElementIdentifier)
		{
			if (!predecessorTypeName.Equals(dh17u8.mf5ztghr("", 37752)))
			{
				return predecessorTypeName;
			}
			return tespObject.GetMelteToType(caseId, lastElementIdentifier);
		}

		/// <summary>
		/// Resolution order: matched model equipment wins; then, only when a well head is known, a
		/// user-defined node of the same name; otherwise null.
		/// </summary>
		internal static IEquipmentDescription CreateEquipmentDescription(INamedExtension foundEquipment, string equipmentName, WellHead singleWellHeadFromEquipIndex, IEnumerable<UserDefinedFlowPathNode> userDefinedFlowPathNodes)
		{
			if (foundEquipment != null)
			{
				return new EquipmentDescription(foundEquipment);
			}
			if (singleWellHeadFromEquipIndex == null)
			{
				return null;
			}
			IUserDefinedNode alternativeEquipment = AlternativeEquipment(equipmentName, singleWellHeadFromEquipIndex, userDefinedFlowPathNodes);
			if (alternativeEquipment == null)
			{
				return null;
			}
			return new UserDefinedEquipmentDescription(alternativeEquipment);
		}

		/// <summary>
		/// Delegates the search by equipment name within the well head and user-defined nodes to
		/// FlowPathNodeUpdater.FindNodeByName.
		/// </summary>
		private static IUserDefinedNode AlternativeEquipment(string equipmentName, WellHead wellHead, IEnumerable<UserDefinedFlowPathNode> userDefinedFlowPathNodes)
		{
			IUserDefinedNode obj = StandardDomain.Simulation.MemoryResidentEngine.FlowPathNodeUpdater.FindNodeByName(equipmentName, wellHead, userDefinedFlowPathNodes);
			return obj;
		}
	}
}
