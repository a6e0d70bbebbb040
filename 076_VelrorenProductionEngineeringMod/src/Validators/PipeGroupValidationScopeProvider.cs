/*
 * Builds the validation scope for pipes. It keeps the root objects whose final object is a Pipe
 * and primes those pipes as one batch. Pipes whose IsGood is false go to deletedItems. Any other
 * pipe becomes a ValidationItem when its root is an IValidation other than the pipe itself. That
 * item is returned only when IsValidationContextItem is true and is otherwise added to
 * itemsOutOfScope, so the caller gets both lists filled as side effects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
	public class PipeGroupValidationScopeProvider : IGroupValidationScopeProvider
	{
		public Type GetSourcedObject()
		{
			return typeof(Pipe);
		}

		public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
		{
			List<IFullyQualifiedObject> validationRootObjects = rootObjects.Where(x => x.Final is Pipe).ToList();
            var pipes = validationRootObjects.Select(x => x.Final).Cast<Pipe>().ToList();

            // The priming scope covers the whole loop, and the returned list is complete before
            // the scope is disposed.
            using (Toolkit.Common.FacadeAccessor.PrimeProperties(pipes))
            {
                List<ValidationItem> validationScope = new();

                foreach (var qualifiedObject in validationRootObjects)
                {
                    var pipe = qualifiedObject.Final as Pipe;

                    if (pipe.IsGood)
                        validationScope.AddRange(GetValidationScope(activeRootObjects, itemsOutOfScope, qualifiedObject, pathToTarget));
                    else
                        deletedItems.Add(pipe);
                }

                return validationScope;
            }
		}

		private IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, List<ValidationItem> itemsOutOfScope, IFullyQualifiedObject qualifiedObject, string pathToTarget)
		{
			// The pipe is read with Last() here, and a non-Pipe result yields no item.
			var pipe = qualifiedObject.Last() as Pipe;
			if (pipe == null)
				return Enumerable.Empty<ValidationItem>();

			var rootObject = qualifiedObject.Root as IValidation;
			if (rootObject == null)
				return Enumerable.Empty<ValidationItem>();

			// If the property owner and the root object are the same object then don't ruffle feathers with such mundaneness 
			if (pipe.Equals(rootObject))
				return Enumerable.Empty<ValidationItem>();

			// When the caller gives no target path, a default is built from the pipe label, with a
			// colon and the name added only when the name is non-empty.
			var validationItem = new ValidationItem(pipe, rootObject, pathToTarget
				??  CoreResourceStrings.Validation_Pipe + (string.IsNullOrEmpty(pipe.Name) ? string.Empty : CoreResourceStrings.Validation_Colon + pipe.Name));

			if (pipe.IsValidationContextItem())
				return new [] { validationItem };

			// Pipes outside the validation context are not validated now; they are handed back to
			// the caller through itemsOutOfScope.
			itemsOutOfScope.Add(validationItem);
			return Enumerable.Empty<ValidationItem>();
		}
	}
}
