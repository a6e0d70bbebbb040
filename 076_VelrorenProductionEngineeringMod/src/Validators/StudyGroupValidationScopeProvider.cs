/*
 * Builds the validation scope for Study roots. Each root object's final form is cast to Study, and
 * the properties of all of them are primed in one scope. Each study in good state is yielded as a
 * validation item that is its own target and root. Any other study is added to the caller's
 * deleted-items list. The method is an iterator, so the priming scope and the deleted-items
 * additions happen only as the caller enumerates the result.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    /// <summary>
    /// Manages the validation scope of <see cref="Study"/>.
    /// </summary>
    public class StudyGroupValidationScopeProvider : IGroupValidationScopeProvider, IObjectSource<Type>
    {
        public Type GetSourcedObject()
        {
            // Reports Study as the type whose roots this provider handles.
            return typeof(Study);
        }

        public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
        {
            // Cast throws if any root's final object is not a Study.
            var studies = rootObjects.Select(x => x.Final).Cast<Study>().ToList();

            // Because of yield return, this scope stays open until enumeration finishes or the
            // enumerator is disposed.
            using (FacadeAccessor.PrimeProperties(studies))
            {
                foreach (var study in studies)
                {
                    if (study.IsGood)
                    {
                        yield return new ValidationItem(study, study, this.GetValidationPath(study));
                    }
                    else
                    {
                        // Studies not in good state produce no item and are reported back through
                        // the caller's list instead.
                        deletedItems.Add(study);
                    }
                }
            }
        }

        private string GetValidationPath(Study study)
        {
            // An unnamed study gets just the study label. A study named "Base" gets the study
            // label, a colon and "Base".
            return CoreResourceStrings.Validation_Study + (string.IsNullOrEmpty(study.Name) ? string.Empty : CoreResourceStrings.Validation_Colon + study.Name);
        }
    }
}
