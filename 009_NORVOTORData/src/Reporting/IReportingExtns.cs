using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using NORVOTOR.Utilities;

using NORVOTOR.Data.PSEntities;
using NORVOTOR.Data.Display;

namespace NORVOTOR.Data.Reporting
{
	/// <summary><see cref="IReport"/>-related extension methods.</summary>
	public static class IReportingExtns
	{
		public static bool IsEmpty(this IReportSection section)
		{
			ICollection<IReportVariable> vars = section.Variables;
			if (vars == null || vars.Count == 0) { return true; }
			foreach (var var in vars)
			{
				// One variable with a path and a usable offset makes the section non-empty.
				if (!var.IsEmpty() && !var.HasInvalidOffset()) { return false; }
			}

			
			return true;
		}

		public static bool ReportInDbUnits(this IReportSection section)
		{
			if (section.TargetType == "SpreadSheetOpObject")
			{ return true; }
			return false;
		}

		public static bool IsEmpty(this IReportVariable var)
		{
			// Throws if StorageLocation is null.
			return string.IsNullOrEmpty(var.StorageLocation.DbPath);
		}

		/// <summary>
		/// Checks if the variable has an offset name, but the string to lookup the offset is null or empty
		/// </summary>
		/// <param name="var">The variable whose offset link will be tested</param>
		/// <returns>true if the offset is optional &amp; not supplied, but name is valid; false if either offset name is missing, or lookup is invalid</returns>
		public static bool HasInvalidOffset(this IReportVariable var)
		{
			DbStorageLocation loc = var.StorageLocation;
			if (loc.TargetsSpecificOffset)
			{
				DbPathLink offsetLink = loc.OffsetLink;
				// A specific offset with no link counts as invalid.
				if (offsetLink == null) { return true; }
				// A null mapped name means the mapping step has not run yet, which is an error
				// rather than an empty result.
				if (offsetLink.MappedName == null) { throw new InvalidOperationException("Offset name translation has not been performed."); }
				return string.IsNullOrEmpty(offsetLink.MappedName);
			}
			return false;
		}

		public static string GetSQLOperator(this FilterType matchType)
		{
			// Match-all filters combine result sets by intersection, match-any by union.
			if (FilterType.MatchAll == matchType) { return "INTERSECT"; }
			else if (FilterType.MatchAny == matchType) { return "UNION"; }
			throw new ArgumentException("Unknown filter type");
		}

		public static string GetSQLOperator(this CompareType compareType)
		{
			if (CompareType.GT == compareType) { return ">"; }
			else if (CompareType.GE == compareType) { return ">="; }
			else if (CompareType.LT == compareType) { return "<"; }
			else if (CompareType.LE == compareType) { return "<="; }
			else if (CompareType.EQ == compareType) { return "="; }
			else if (CompareType.NE == compareType) { return "<>"; }
			throw new ArgumentException("Unknown comparison type");
		}

		public static bool IsSchemaEquivalentTo(this IReportSection section, IReportSection other)
		{
			//options
			if (section.TargetType != other.TargetType
				|| section.ReportStyle != other.ReportStyle
				|| section.Orientation != other.Orientation
				|| section.TargetsArray != other.TargetsArray
				|| section.InheritObjectsFromOwner != other.InheritObjectsFromOwner
				|| section.SelectAllObjects != other.SelectAllObjects
				|| section.FilterType != other.FilterType
				|| section.DbUnitSetId != other.DbUnitSetId
				|| section.DiagnosticsLevel != other.DiagnosticsLevel)
			{ return false; }

			// Object and filter lists are compared only when the section picks its own objects;
			// inherited sections have no list of their own.
			if (!section.InheritObjectsFromOwner)
			{
				//object filters
				if (!section.ObjectFilters.IsEquivalentTo<string>(other.ObjectFilters)) { return false; }

				//offsets - these should be ordered the same, so can test directly
				if (!section.OffsetNames.IsIdenticalTo(other.OffsetNames)) { return false; }

				//filters
				Func<IReportFilter, Tuple<string, CompareType, PropertyValue>> f = filter => Tuple.Create(filter.StorageLocation.DbPath, filter.CompareType, filter.BoundValue);
				// The comparer looks only at path, comparison and bound value, so filters
				// differing in other members still match.
				var comp = Equality<IReportFilter>.CreateComparer(f); //this is really a patch for the IReportFilter implementation ... it would be better to have an ExtensionEquals method that doesn't check the UID member
				if (!section.VariableFilters.IsEquivalentTo(other.VariableFilters, comp)) { return false; }
			}

			return true;
		}

		public static bool IsEquivalentTo(this IReportVariable variable, IReportVariable other)
		{
			//options
			if (variable.StorageLocation.DbPath != other.StorageLocation.DbPath)
			{ return false; }
			//no need to check offset name (since that's a different DbPath), and don't want to check alt text or user-modified name since they do not impact report measurement
			return true;
		}

		public static bool IsEquivalentTo(this IReportFilter filter, IReportFilter other)
		{
			//options
			if (filter.StorageLocation.DbPath != other.StorageLocation.DbPath)
			{ return false; }
			if (filter.CompareType != other.CompareType || filter.BoundValue != other.BoundValue)
			{ return false; }
			return true;
		}

		public static ReportTemplate ToTemplate(this IReportSection section)
		{
			return new ReportTemplate(section, false);
		}

		public static IReportSection RefactorIfNecessary(this IReportSection section)
		{
			// A refactored template is returned as is so a second pass can never wrap it again.
			if (section is RefactoredTemplate) { return section; } //prevent accidental 2x refactoring

			//if any of the sections have inconsistent depth, will need to refactor
			var allSubsections = section.SubSections.Traverse(s => s.SubSections).ToList();
			// The section itself is checked along with all its nested subsections.
			allSubsections.Insert(0, section);
			foreach (var s in allSubsections)
			{
				if (s.Variables.Count > 0 && !new ReportBuilder.HierarchyInfo(s).ConsistentDepth)
				{
					return new RefactoredTemplate(section);
				}
			}

			return section;
		}

		public static IReportSection HandleDuplicateNames(this IReportSection section)
		{
			var vars = section != null && section is ReportTemplate ? section.Variables : null;
			if (vars != null)
			{
				var names = vars.Select(v => v.Name).Distinct().ToArray();
				// Fewer distinct names than variables means at least one duplicate.
				if (names.Length < vars.Count)
				{
					//need to create a copy of the original that doesn't have duplicates names so the TransportableTemplate isn't serialized for a dialog
					var refact = section.ToTemplate();

					var rvars = refact.Variables.OfType<ReportVariable>().ToArray();
					List<string> renamed = new List<string>();
					List<string> remaining = names.ToList();
					foreach (var v in rvars)
					{
						var origName = v.Name;
						// The current name is taken out of the remaining list so it does not count
						// as clashing with itself.
						remaining.Remove(origName);
						var newName = origName + " ({0})";
						var idx = 1;
						// Tries suffixes from (2) upward: two "Flow" variables become "Flow" and
						// "Flow (2)". Each candidate is checked against names already used and
						// names still to come.
						while (renamed.Contains(origName) || remaining.Contains(origName))
						{
							origName = string.Format(newName, ++idx);
						}
						if (idx > 1) { v.Name = origName; }
						renamed.Add(origName);
					}
					
					return refact;
				}
			}
			return section;
		}
	}
}
