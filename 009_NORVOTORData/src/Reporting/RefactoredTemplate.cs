/*
 * Rebuilds a report section into a template whose sub-sections each hold variables of one
 * effective depth, as judged by ReportBuilder.HierarchyInfo. The constructor accepts a section
 * that has either variables or one level of sub-sections, and copies its schema. Where depths are
 * inconsistent, the valid variables go into a schema-only copy of the section and the rest are
 * recorded as ReallocatedVariable entries. A final pass moves each recorded variable into a
 * sub-section at its own storage depth, reusing one from _depthMap or creating one. AddSubSection
 * keeps SubSections, each child's Owner and _depthMap in step.
 */
using NORVOTOR.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NORVOTOR.Data.Reporting
{
    internal class RefactoredTemplate : ReportTemplate
    {
        /// <summary>
        /// Maps an effective depth to every sub-section added at that depth; it is filled only
        /// through AddSubSection and searched when placing reallocated variables.
        /// </summary>
        private MultiValueDictionary<int, ReportTemplate> _depthMap;
        private List<ReallocatedVariable> _reallocatedVariables;

        public IReportSection SourceSection { get; private set; }

        internal RefactoredTemplate(IReportSection sourceSection)
        {
            // A section that has both variables and sub-sections is rejected; either kind alone,
            // or neither, is accepted.
            if ((sourceSection.Variables != null && sourceSection.Variables.Count > 0) &&
                (sourceSection.SubSections != null && sourceSection.SubSections.Count > 0))
                throw new InvalidOperationException("RefactoredTemplate can only be created from IReportSections with " +
                    "only sub-sections or only variables.");

            SourceSection = sourceSection;
            Name = sourceSection.Name;
            CopySchema(sourceSection, deepCopy: true);
            // Both lists start empty here; they are filled only by the steps below.
            SubSections = new List<IReportSection>();
            Variables = new List<IReportVariable>();
            _depthMap = new MultiValueDictionary<int, ReportTemplate>();
            _reallocatedVariables = new List<ReallocatedVariable>();

            if (sourceSection.Variables != null && sourceSection.Variables.Count > 0)
            {
                ReportBuilder.HierarchyInfo hierarchy = new ReportBuilder.HierarchyInfo(sourceSection);
                if (hierarchy.ConsistentDepth)
                {
                    foreach (IReportVariable v in hierarchy.ValidVariables)
                        Variables.Add(new ReportVariable(v));
                }
                else
                {
                    // The " Refactored" suffix is applied only in this case, where the section's
                    // own variables have mixed depths.
                    Name += " Refactored";
                    ReportTemplate newSubSection = new ReportTemplate(sourceSection, schemaOnly: true);

                    foreach (IReportVariable v in hierarchy.ValidVariables)
                        newSubSection.Variables.Add(new ReportVariable(v));
                       
                    AddSubSection(newSubSection, hierarchy.EffectiveDepth);

                    // Variables not in ValidVariables are reallocated as new ReportVariable
                    // copies, tied to the new sub-section so its schema can be reused at their own
                    // depth.
                    IReportVariable[] invalidVars = sourceSection.Variables.Except(hierarchy.ValidVariables).ToArray();
                    foreach (IReportVariable v in invalidVars)
                        _reallocatedVariables.Add(new ReallocatedVariable(SourceSection, new ReportVariable(v), 
                            originalSection: newSubSection));
                }
            }
            else if (sourceSection.SubSections != null && sourceSection.SubSections.Count > 0)
            {
                foreach (IReportSection ss in sourceSection.SubSections)
                {
                    // Only one nesting level is handled, so a sub-section that has its own
                    // sub-sections throws.
                    if (ss.SubSections.Count > 0)
                        throw new InvalidOperationException("RefactoredTemplate does not currently support more than one " +
                            "level of nested report sections");

                    // Sub-sections without variables are skipped and get no counterpart in the
                    // template.
                    if (ss.Variables.Count == 0)
                        continue;

                    ReportBuilder.HierarchyInfo hierarchy = new ReportBuilder.HierarchyInfo(ss);
                    if (!hierarchy.ConsistentDepth)
                    {
                        /// Build a special template to hold the variables that have a consistent depth.
                        ReportTemplate newSubSection = new ReportTemplate(ss, schemaOnly: true);
                        foreach (IReportVariable v in hierarchy.ValidVariables)
                            newSubSection.Variables.Add(new ReportVariable(v));

                        AddSubSection(newSubSection, hierarchy.EffectiveDepth);
                        
                        IReportVariable[] invalidVars = ss.Variables.Except(hierarchy.ValidVariables).ToArray();
                        foreach (IReportVariable v in invalidVars)
                            _reallocatedVariables.Add(new ReallocatedVariable(SourceSection, new ReportVariable(v), 
                                originalSection: newSubSection));
                    }
                    else
                    {
                        /// Copy the section as is with no variables.
                        ReportTemplate newSubSection = new ReportTemplate(ss, schemaOnly: true);
                        AddSubSection(newSubSection, hierarchy.EffectiveDepth);
                    }
                }
            }

            /// Associate the variables that had to be reallocated with a copy of the relevant report schema 
            /// that contains only as many variables as are consistent with that report.
            foreach (ReallocatedVariable invalidVar in _reallocatedVariables)
            {
                // Each reallocated variable is placed by its own storage depth, not by the depth
                // of the section it came from.
                int depth = invalidVar.Variable.StorageLocation.EffectiveDepth;
                ReportTemplate correctDepthSubSection = null;

                /// Try to find a section of the correct depth that has the same schema as the invalid 
                /// variable's original section.
                ICollection<ReportTemplate> sectionsAtCorrectDepth = null;
                if (_depthMap.TryGetValue(depth, out sectionsAtCorrectDepth))
                {
                    foreach (ReportTemplate rt in sectionsAtCorrectDepth)
                    {
                        // Sections that already hold a variable of this name are skipped, so names
                        // stay unique within a section. For example, two invalid variables both
                        // named "Flow" at depth 2 from the same section end up in two separate
                        // "(Depth = 2)" sections.
                        if (rt.Variables.Any(v => v.Name == invalidVar.Variable.Name))
                            continue;

                        // Only a section whose schema matches the variable's original section is
                        // reused.
                        if (invalidVar.OriginalSection.IsSchemaEquivalentTo(rt))
                        {
                            correctDepthSubSection = rt;
                            break;
                        }
                    }
                }

                /// If no such section is found, create that section and copy the schema from the invalid 
                /// variables section.
                if (correctDepthSubSection == null)
                {
                    correctDepthSubSection = new ReportTemplate(invalidVar.OriginalSection, schemaOnly: true);
                    // For example, a section named "Meters" at depth 3 becomes "Meters (Depth =
                    // 3)".
                    correctDepthSubSection.Name += " (Depth = " + depth + ")";
                    // The new section is added to _depthMap, so later variables at this depth with
                    // an equivalent schema can join it.
                    AddSubSection(correctDepthSubSection, depth);
                }

                correctDepthSubSection.Variables.Add(invalidVar.Variable);
                invalidVar.NewSection = correctDepthSubSection;
            }
        }

        /// <summary>
        /// When depth is left at -1, it is computed from the sub-section's own variables through
        /// HierarchyInfo.
        /// </summary>
        private void AddSubSection(ReportTemplate newSubSection, int depth = -1)
        {
            SubSections.Add(newSubSection);
            newSubSection.Owner = this;
            if (-1 == depth)
            {
                ReportBuilder.HierarchyInfo hierarchy = new ReportBuilder.HierarchyInfo(newSubSection);
                depth = hierarchy.EffectiveDepth;
            }

            _depthMap.Add(depth, newSubSection);
        }

        /// <summary>
        /// The view is read-only, but each entry's NewSection has already been set by the
        /// constructor's final pass.
        /// </summary>
        public IList<ReallocatedVariable> ReallocatedVariables { get { return _reallocatedVariables.AsReadOnly(); } }

        public class ReallocatedVariable
        {
            public ReallocatedVariable(IReportSection sourceSection, ReportVariable var, ReportTemplate originalSection)
            {
                SourceSection = sourceSection;
                Variable = var;
                OriginalSection = originalSection;
                // The name is captured at construction, so it stays available even if the variable
                // is renamed later.
                OriginalName = var.Name;
            }

            public IReportSection SourceSection { get; private set; }

            public ReportVariable Variable { get; private set; }

            /// <summary>
            /// This is the section of the refactored template that was built from the variable's source section.
            /// </summary>
            public ReportTemplate OriginalSection { get; private set; }

            public string OriginalName { get; private set; }

            /// <summary>
            /// This is set by the constructor's final pass to the sub-section that the variable was
            /// moved into.
            /// </summary>
            public ReportTemplate NewSection { get; internal set; }
        }
    }
}
