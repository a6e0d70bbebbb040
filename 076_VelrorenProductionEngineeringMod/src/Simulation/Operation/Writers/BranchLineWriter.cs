/*
 * Builds one branch record of a network input text from a branch's end nodes, check-valve option,
 * skip flag and equipment list. The constructor stores the equipment and picks a parent equipment,
 * which decides validity. For a valid branch it then derives a constraint id from the first
 * wellhead, sink or source, or else from the first and last equipment. Finally it formats a
 * brace-delimited PIPE tuple that names a matching rate constraint or "-". GetBranchline must run
 * after InitializeConstraintProperties, because its constraint lookup reads ConstraintId.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    [DebuggerDisplay(" BranchName={BranchName} StartNodeName = {StartNodeName} EndNodeName= {EndNodeName} ConstrainID:{ConstraintId}")]
    public class BranchLineWriter
    {
        private IEnumerable<NamedItem> m_Equipments;
        private bool m_IsSystemPerformanceBranch;

        private bool m_IsValid;

        private NamedItem m_ParentItem;
        private string m_branchName;
        private string m_branchString;
        private string m_displayName;

        public BranchLineWriter(string branchName, string startNodeName, string endNodeName, CheckValveOptions blockFlow, bool skipBranch, IEnumerable<RateConstraintItem> validConstraints, IEnumerable<NamedItem> equipments, bool isSystemPerformance = false)
        {
            m_Equipments = equipments;
            m_IsSystemPerformanceBranch = isSystemPerformance;
            BranchName = branchName;
            StartNodeName = startNodeName;
            EndNodeName = endNodeName;
            DisplayName = BranchName;
            // Must precede GetBranchline; otherwise ConstraintId would still hold its default and
            // no rate constraint could match.
            InitializeConstraintProperties();
            BranchLine = GetBranchline(branchName, startNodeName, endNodeName, blockFlow, skipBranch, validConstraints);
        }

        public void InitializeConstraintProperties()
        {
            // Picks the first Equipment that has a Network and no WellString. If none exists,
            // ParentItem is null and the branch is invalid.
            ParentItem = Equipments.OfType<Equipment>().FirstOrDefault(e => e.Network != null && e.WellString == null);
            IsValid = IsValidForConstraint();
            // Both lambda arguments are ignored. The result is empty when any active choke is
            // among the equipment, and the choke-required message otherwise.
            ValidationErrorsFunc = (r, fp) =>
            {
                var choke = Equipments.OfType<Choke>().Any(c => c.IsActive);
                return choke ? string.Empty : CoreResourceStrings.ConstraintNeedsChoke;
            };
            if (IsValid) SetConstraintId();
        }
        protected virtual void SetConstraintId()
        {
            // Guard repeated here because subclasses can override or call this directly.
            if (!IsValid) return;
            if (Equipments.OfType<WellHead>().Any())
            {
                var wellHead = Equipments.OfType<WellHead>().First();
                ConstraintId = GenerateUniqueId(wellHead, wellHead);
            }
            else if (Equipments.OfType<Sink>().Any())
            {
                var sink = Equipments.OfType<Sink>().First();
                ConstraintId = GenerateUniqueId(sink, sink);
            }
            else if (Equipments.OfType<Source>().Any())
            {
                var source = Equipments.OfType<Source>().First();
                ConstraintId = GenerateUniqueId(source, source);
            }
            else
            {
                // Reached only when valid, so ParentItem is non-null and the list has at least one
                // item, so First and Last cannot throw. With one item both ends are the same.
                ConstraintId = GenerateUniqueId(Equipments.First(), Equipments.Last());
            }
        }

        protected virtual WellHead WellHead => ParentItem as WellHead;
        /// <summary>
        /// Joins the two durable ids with an underscore: ids A and B give "A_B", and a single
        /// wellhead W gives "W_W".
        /// </summary>
        public static string GenerateUniqueId(NamedItem item1, NamedItem item2)
        {
            return $"{item1.DurableId}_{item2.DurableId}";
        }

        public ConstraintItemEnumType GetConstraintItemType()
        {
            // Precedence is well, then sink, then source, with Branch as the fallback. This
            // matches the order SetConstraintId uses to choose its item.
            if (ParentItem is WellHead || Equipments.OfType<WellHead>().Any()) return ConstraintItemEnumType.Well;
            if (Equipments.OfType<Sink>().Any()) return ConstraintItemEnumType.Sink;
            return Equipments.OfType<Source>().Any() ? ConstraintItemEnumType.Source : ConstraintItemEnumType.Branch;
        }
        public Func<Equipment, bool, string> ValidationErrorsFunc { get; private set; }

        protected virtual bool IsValidForConstraint()
        {
            return ParentItem != null;
        }
        public string BranchName
        {
            get => m_branchName;
            protected set => m_branchName = value;
        }
        public string StartNodeName { get; }
        public string EndNodeName { get; }
        public string BranchLine
        {
            get => m_branchString;
            private set => m_branchString = value;
        }
        public IEnumerable<NamedItem> Equipments => m_Equipments;
        public bool IsSystemPerformanceBranch => m_IsSystemPerformanceBranch;
        /// <summary>
        /// Stays at this default when the branch is invalid, because SetConstraintId is then
        /// skipped.
        /// </summary>
        public string ConstraintId { get; protected set; } = Production.Engineering.Model.Infrastructure.Data.DurableId.Empty.ToString();

        public bool IsValid
        {
            get => m_IsValid;
            private set => m_IsValid = value;
        }

        public NamedItem ParentItem
        {
            get => m_ParentItem;
            set => m_ParentItem = value;
        }

        public string DisplayName
        {
            get => m_displayName;
            set => m_displayName = value;
        }
        private string GetBranchline(string branchName, string startBranchId, string endBranchId, CheckValveOptions blockFlow, bool skipBranch, IEnumerable<RateConstraintItem> validConstraints)
        {
            var blockType = string.Empty;
            // BlockForward maps to "-1", BlockReverse to "1" and Off to "0". Any other value
            // leaves the code empty, written as "".
            if (blockFlow == CheckValveOptions.BlockForward) blockType = "-1";
            if (blockFlow == CheckValveOptions.BlockReverse) blockType = "1";
            if (blockFlow == CheckValveOptions.Off) blockType = "0";
            // A skipped branch is written with state "0", an active one with "1".
            var branchState = skipBranch == true ? "0" : "1";
            // Matches a constraint by its ConstraintName against this branch's ConstraintId. Only
            // the first match is used.
            var constraint = validConstraints.FirstOrDefault(s => s.ConstraintName.Equals(ConstraintId));
            // Doubled braces emit literal braces, and the node ids are written unquoted. Active,
            // N1 to N2, BlockForward, no constraint gives  {"PIPE","-","1",N1,N2,"-1",
            // "main_function","-"} .
            if (constraint == null)
                return $" {{\"PIPE\",\"-\",\"{branchState}\",{startBranchId},{endBranchId},\"{blockType}\", \"main_function\",\"-\"}} ";
            return $" {{\"PIPE\",\"-\",\"{branchState}\",{startBranchId},{endBranchId},\"{blockType}\", \"main_function\",\"{constraint.Name}\"}} ";
        }
    }
}
