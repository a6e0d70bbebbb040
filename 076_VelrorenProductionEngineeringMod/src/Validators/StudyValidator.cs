/*
 * Validates the names of studies, working one workspace at a time. Only items whose study is a
 * validation-context item are considered, and they are grouped by workspace. Each study's name is
 * checked for invalid characters or, failing that, for being blank. Next, earlier name-not-unique
 * issues for that workspace are removed from the shared dictionary. Then every study in the
 * workspace is compared by trimmed name, ignoring case, and each study in a clashing group is
 * flagged. New issues are returned as a list rather than stored in the dictionary.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    /// <summary>
    /// Class responsible for validating one or more <see cref="Study"/> instances.
    /// </summary>
    public class StudyValidator : GroupValidator<Study>
    {
        public override IEnumerable<ValidationIssue> Validate(IEnumerable<ValidationItem> items, ILegacyValidationCruft legacyCruft)
        {
            var validationItems = items.ToArray();
            var validationIssues = new List<ValidationIssue>();
            foreach (var validationGroup in validationItems.Where(x => ((Study)x.TargetObject).IsValidationContextItem()).GroupBy(x => ((Study)x.TargetObject).Workspace))
            {
                foreach (var item in validationGroup.Select(x => x.TargetObject).OfType<Study>())
                {
                    // An invalid name reports only the special-character issue. The blank-name
                    // check runs only when the name is not invalid.
                    if (NameValidator.IsNameInvalid(item.Name))
                    {
                        var nameValidators = item.GetNameValidators();
                        // A study with no name validators gets no issue for its own name.
                        if (nameValidators != null)
                        {
                            var issue = new ValidationIssue(nameValidators, item, VOj._1mLwxGColR, item, null, ValidationMessageType.Others, CoreResourceStrings.Validation_NameCannotContainSpecialcharacter);
                            validationIssues.Add(issue);
                        }
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(item.Name))
                        {
                            var nameValidators = item.GetNameValidators();
                            if (nameValidators != null)
                            {
                                var issue = new ValidationIssue(nameValidators, item, VOj._1mLwxGColR, item, null, ValidationMessageType.Others, CoreResourceStrings.Validation_MustBeSpecified);
                                validationIssues.Add(issue);
                            }
                        }
                    }
                }

                var workspace = validationGroup.Key;
                // Keys are collected into a list before removal, so stale uniqueness issues from
                // this validator for this workspace are cleared. Without this, a rename that ends
                // a clash would leave the old issue in place.
                foreach (var issueKey in legacyCruft.Issues.Where(x => IsRelated(x.Key, x.Value, workspace)).Select(x => x.Key).ToList())
                {
                    ValidationIssue ignoredIssue;
                    legacyCruft.Issues.TryRemove(issueKey, out ignoredIssue);
                }

                // This covers all studies in the workspace, not only those being validated. For
                // example, "Base " and "base" fall into one group, and both get flagged.
                foreach (var grouping in workspace.Studies.GroupBy(x => x.Name.Trim(), StringComparer.OrdinalIgnoreCase))
                {
                    var grouping1 = grouping.ToList();
                    if (grouping1.Count > 1)
                    {
                        foreach (var studyToFlag in grouping1)
                        {
                            var issue = new ValidationIssue(studyToFlag.GetNameValidators(), studyToFlag, VOj._1mLwxGColR, studyToFlag, null, ValidationMessageType.Others, CoreResourceStrings.Validation_NameNotUnique);
                            validationIssues.Add(issue);
                        }
                    }
                }
            }

            return validationIssues;
        }

        private static bool IsRelated(ValidationIssueKey entry, ValidationIssue val, WorkspaceDataRoot workspace)
        {
            // An issue counts as related only when it was raised by a StudyValidator, belongs to a
            // study in the same workspace, and carries the name-not-unique message.
            return entry.Validator is StudyValidator && ((Study)entry.PropertyOwner).Workspace == workspace && string.Equals(val.Message, CoreResourceStrings.Validation_NameNotUnique);
        }
    }
}
