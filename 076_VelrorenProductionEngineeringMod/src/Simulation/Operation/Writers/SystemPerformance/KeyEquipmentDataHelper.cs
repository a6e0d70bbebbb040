/*
 * Builds four row-aligned output arrays for one simulation branch: an equipment name, a numeric
 * equipment type, the most recent key equipment type, and a durable id per row. The constructor
 * sorts the supplied equipment indices and sizes the arrays to the row count with empty or -1
 * defaults. It also filters the branch equipment into descriptions and, for eligible perforation
 * branches, checks the reservoir drawdown profile. Populate must then be called to fill the
 * arrays, either by walking rows and mapping each to an element index or, when the
 * distributed-well flag is set, by repeating the first completion on every engine name index.
 * Callers read the results through the array properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    internal class KeyEquipmentDataHelper
    {
        #region Private Fields

        /// <summary>
        /// Sorted ascending in the constructor; entry i gives the output row for loop step i,
        /// truncated to int.
        /// </summary>
        private readonly double[] m_equipmentIndices;
        private readonly IReadOnlyList<IEquipmentDescription> m_extendedBranchEquipmentList;
        private readonly int m_RowCount;
        private readonly IBranch m_Branch;
        private readonly Engine.BranchData m_engineBranch;
        private readonly SystemBranchType m_SystemBranchType;
        /// <summary>
        /// True for any PerforationBranch; such branches may revisit lower element indices without
        /// ending Populate.
        /// </summary>
        private readonly bool m_IsPackerBranch;
        /// <summary>
        /// True only for a PerforationBranch whose IsDistributedPerfBranch is false; it selects
        /// HandleDistributedWellPerforation in Populate and skips the drawdown check.
        /// </summary>
        private readonly bool m_isDistibutedWell;
        private string[] m_EquipmentNames;
        private double[] m_EquipmentTypes;
        private double[] m_EquipmentTypesInBetween;
        private string[] m_EquipmentDroids;
        /// <summary>
        /// When true, Populate swaps the rows for element 1 and the last element.
        /// </summary>
        private readonly bool m_hasPositiveDrawdown;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public KeyEquipmentDataHelper(Engine.BranchData engineBranch, double[] equipmentIndices, IReadOnlyList<INamedExtension> extendedBranchEquipment, int rowCount, IBranch branch, IEnumerable<ArrayDimension> profileArrays)
        {
            m_engineBranch = engineBranch;
            // Uses the parameter because m_RowCount is not assigned yet.
            InitialiseArray(rowCount);
            double[] indices = equipmentIndices;
            // Sorts the caller's array in place, since indices refers to the same array.
            Array.Sort(indices);
            m_equipmentIndices = indices;
            m_RowCount = rowCount;
            m_Branch = branch;
            m_SystemBranchType = branch.SystemBranchType;
            m_IsPackerBranch = branch is PerforationBranch;
            PerforationBranch completion = branch as PerforationBranch;
            m_isDistibutedWell = completion != null && !completion.IsDistributedPerfBranch;
            // Runs after m_Branch is set, because distributed completions are renamed with
            // m_Branch.BranchName; ToList runs the lazy sequence once.
            m_extendedBranchEquipmentList = EnumerateKeyEquipmentForBranch(extendedBranchEquipment).ToList();
            if (m_SystemBranchType == SystemBranchType.Perforation && !m_isDistibutedWell)
            {
                m_hasPositiveDrawdown = HasPositiveDrawdown(profileArrays);
            }
        }

        private static bool HasPositiveDrawdown(IEnumerable<ArrayDimension> enumerable)
        {
            // The first array with the reservoir drawdown output name is used; a missing or
            // non-double array counts as no positive drawdown.
            ArrayDimension drawdown = enumerable.FirstOrDefault(a => OutputVariables.ReservoirDrawdown.Name.Equals(a.Name));
            if (drawdown == null || !drawdown.IsDouble)
            {
                return false;
            }
            // NaN entries are ignored, and an empty or all-NaN profile returns false.
            List<double> nanFiltered = drawdown.DoubleValues.Where(d => DataHelper.IsNotNaN(d)).ToList();
            if (!nanFiltered.Any())
            {
                return false;
            }
            // Picks the value with the largest magnitude and keeps its sign; among equal
            // magnitudes the later one wins because OrderBy is stable. For example, [-5, 3] gives
            // -5 and returns false, while [2, -1] gives 2 and returns true.
            double maxDraw = nanFiltered.OrderBy(Math.Abs).Last();
            return maxDraw > 0;
        }

        private void InitialiseArray(int l)
        {
            EquipmentNames = new string[l];
            EquipmentTypes = new double[l];
            EquipmentTypesInBetween = new double[l];
            EquipmentDroids = new string[l];
            // Empty strings and -1.0 mark rows Populate has not written; the empty droid also lets
            // GetEquipmentElementIndex find the next free row.
            for (int i = 0; i < l; i++)
            {
                EquipmentNames[i] = string.Empty;
                EquipmentTypes[i] = -1.0;
                EquipmentTypesInBetween[i] = -1.0;
                EquipmentDroids[i] = string.Empty;
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The arrays are returned by reference, so values read before Populate are the defaults.
        /// </summary>
        public string[] EquipmentNames
        {
            get { return m_EquipmentNames; }
            private set { m_EquipmentNames = value; }
        }

        public double[] EquipmentTypes
        {
            get { return m_EquipmentTypes; }
            private set { m_EquipmentTypes = value; }
        }

        public double[] EquipmentTypesInBetween
        {
            get { return m_EquipmentTypesInBetween; }
            private set { m_EquipmentTypesInBetween = value; }
        }

        public string[] EquipmentDroids
        {
            get { return m_EquipmentDroids; }
            private set { m_EquipmentDroids = value; }
        }

        private SystemBranchType BranchType => m_SystemBranchType;
        private bool IsPackerBranch => m_IsPackerBranch;
        private bool IsDistibutedWell => m_isDistibutedWell;

        #endregion

        #region Private Methods

        /// <summary>
        /// Maps loop step i to an element index: the sorted index when one exists and is not
        /// negative, otherwise the first row whose droid is still empty, or -1 when no row has an
        /// empty droid.
        /// </summary>
        private int GetEquipmentElementIndex(int i)
        {
            int j = -1;
            if (i < m_equipmentIndices.Length)
            {
                j = (int)m_equipmentIndices[i];
            }

            if (j < 0)
            {
                j = m_EquipmentDroids.ToList().IndexOf(string.Empty);
            }

            return j;
        }

        /// <summary>
        /// Types that update the closest key type carried into later rows.
        /// </summary>
        private static readonly List<EquipmentDataType> keyEquipmentTypes = new List<EquipmentDataType> {
            EquipmentDataType.Tubing,
            EquipmentDataType.Flowline,
            EquipmentDataType.Riser
        };

        #endregion

        /// <summary>
        /// Process the stored equipment.
        /// </summary>
        public void Populate()
        {
            if (IsDistibutedWell)
            {
                HandleDistributedWellPerforation();
                return;
            }
            // Last seen equipment name and type.
            string lastSeenName = string.Empty;

            EquipmentDataType lastSeenType = EquipmentDataType.NotSet;

            EquipmentDataType lastSeenClosestKeyType = EquipmentDataType.NotSet;
            int numEquipment = m_extendedBranchEquipmentList.Count;
            // Only Stream branches walk the equipment list length; other branches walk every row.
            if (BranchType != SystemBranchType.Stream)
            {
                numEquipment = m_RowCount;
            }

            int prevEquip = -1;
            string prevDroid = string.Empty;
            for (int i = 0; i < numEquipment; i++)
            {
                int elementIndex = GetEquipmentElementIndex(i);

                // We have a new equipment index
                if (elementIndex != prevEquip)
                {
                    // Normal branch
                    if (!IsPackerBranch && prevEquip != -1)
                    {
                        // Outside packer branches, the first index that does not increase ends the
                        // walk, so later rows keep their defaults. Repeats of the previous index
                        // are skipped by the enclosing check without ending the loop.
                        if (elementIndex <= prevEquip)
                        {
                            break;
                        }
                    }

                    if (elementIndex >= 0 && elementIndex < m_RowCount)
                    {
                        EquipmentDataType equipmentType = EquipmentDataType.NotSet;
                        string equipmentName = string.Empty;
                        string droid = string.Empty;

                        // Steps past the end of the equipment list reuse the last description; an
                        // empty list gives -1, which TestAndGetMatch turns into null.
                        int listIndex = Math.Min(i, (m_extendedBranchEquipmentList.Count - 1));

                        // Find a matching equipment.
                        IEquipmentDescription matchingEquipmemt = TestAndGetMatch(listIndex);
                        if (matchingEquipmemt != null)
                        {
                            equipmentName = matchingEquipmemt.Name;
                            // Only the first of consecutive rows with the same name and type keeps
                            // the name; repeats write an empty name.
                            if (lastSeenName != equipmentName ||
                                 lastSeenType != matchingEquipmemt.Type)
                            {
                                lastSeenName = equipmentName;
                                lastSeenType = matchingEquipmemt.Type;
                            }
                            else
                            {
                                equipmentName = string.Empty;
                            }

                            equipmentType = matchingEquipmemt.Type;
                            // A Completion stores its durable id only while no earlier row has
                            // stored a non-empty one; other types always store theirs.
                            var writePerf = matchingEquipmemt.Type != EquipmentDataType.Completion || string.IsNullOrEmpty(prevDroid);
                            if (writePerf)
                            {
                                droid = matchingEquipmemt.DurableId.Instance;
                                prevDroid = droid;
                            }
                        }


                        // Rows with no matching equipment inherit the last key type seen.
                        if (equipmentType == EquipmentDataType.NotSet)
                        {
                            equipmentType = lastSeenClosestKeyType;
                        }
                        else
                        {
                            if (keyEquipmentTypes.Contains(equipmentType) ||
                                m_Branch.IsDistributedPerfBranch)  // for DW need the completion type
                            {
                                lastSeenClosestKeyType = equipmentType;
                            }
                        }

                        int ix = elementIndex;
                        // With positive drawdown, element 1 and the last element trade rows: with
                        // 5 rows, element 1 writes row 4 and element 4 writes row 1.
                        if (m_hasPositiveDrawdown)
                        {
                            if (elementIndex == 1)
                            {
                                ix = EquipmentTypes.Length - 1;
                            }
                            else
                            {
                                if (elementIndex == (EquipmentTypes.Length - 1))
                                {
                                    ix = 1;
                                }
                            }
                        }

                        EquipmentNames[ix] = equipmentName;
                        // The enum values are stored as doubles.
                        EquipmentTypes[ix] = (int)equipmentType;
                        EquipmentTypesInBetween[ix] = (int)lastSeenClosestKeyType;
                        EquipmentDroids[ix] = droid;

                        // Updated only for in-range indices, so out-of-range steps do not move the
                        // ordering check.
                        prevEquip = elementIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the description at index, or null for any index outside the list.
        /// </summary>
        private IEquipmentDescription TestAndGetMatch(int index)
        {
            if (index < 0 || index > m_extendedBranchEquipmentList.Count - 1)
            {
                return null;
            }  // index beyond the length of the descriptions

            IEquipmentDescription equipmemt = m_extendedBranchEquipmentList[index];
            return equipmemt;
        }

        /// <summary>
        /// Extensions whose exact runtime type is listed here are left out of the key equipment;
        /// subclasses are not matched.
        /// </summary>
        private static readonly Type[] knownPeripheralEquipments =
        {
            typeof (Junction),
        };

        private IEnumerable<IEquipmentDescription> EnumerateKeyEquipmentForBranch(IReadOnlyList<INamedExtension> extendedBranchEquipments)
        {
            foreach (INamedExtension equipment in extendedBranchEquipments.Where(e => !knownPeripheralEquipments.Contains(e.GetType())))
            {
                // Each remaining extension is read as INamedItem for its display name.
                string name = ((INamedItem)equipment).Name;
                Perforation perf = equipment as Perforation;
                // Distributed completions take the branch name instead of their own.
                if (perf != null && perf.IsDistributedCompletion())
                {
                    name = m_Branch.BranchName;
                }
                yield return new EquipmentDescription(equipment, name);
            }
        }

        /// <summary>
        /// Writes one row per engine equipment name index, each carrying the first Completion in
        /// the list. closestKeyType never changes, so every row gets NotSet as its in-between type,
        /// and a missing completion leaves the type NotSet as well.
        /// </summary>
        private void HandleDistributedWellPerforation()
        {
            EquipmentDataType closestKeyType = EquipmentDataType.NotSet;
            for (int i = 0; i < m_engineBranch.EquipmentNameIndexes.Length; ++i)
            {
                EquipmentDataType type = EquipmentDataType.NotSet;
                string name = string.Empty;
                string droid = string.Empty;

                // Only positions with a positive name index receive the durable id; the others
                // keep an empty one.
                bool writePerf = m_engineBranch.EquipmentNameIndexes[i] > 0;
                var firstPerf = m_extendedBranchEquipmentList.FirstOrDefault(e => e.Type == EquipmentDataType.Completion);
                if (firstPerf != null)
                {
                    name = firstPerf.Name;
                    type = firstPerf.Type;
                    if (writePerf)
                    {
                        droid = firstPerf.DurableId.Instance;
                    }
                }

                if (type == EquipmentDataType.NotSet)
                {
                    type = closestKeyType;
                }

                EquipmentNames[i] = name;
                EquipmentTypes[i] = (int)type;
                EquipmentTypesInBetween[i] = (int)closestKeyType;
                EquipmentDroids[i] = droid;
            }
        }
    }
}
