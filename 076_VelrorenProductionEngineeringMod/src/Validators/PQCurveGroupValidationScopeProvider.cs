/*
 * Builds the validation scope for PQ curves. It keeps the root objects whose final object is a
 * PQCurve and primes those curves as one batch. It then examines each curve in turn. Curves whose
 * IsGood is false are added to the caller's deletedItems list. Any other curve yields at most one
 * ValidationItem, and only when its root is an IValidation that is neither the curve itself nor an
 * Operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
	public class PQCurveGroupValidationScopeProvider : IGroupValidationScopeProvider
	{
		public Type GetSourcedObject()
		{
			return typeof(PQCurve);
		}

		public IEnumerable<ValidationItem> GetValidationScope(IEnumerable<IValidation> activeRootObjects, IEnumerable<IFullyQualifiedObject> rootObjects, List<ValidationItem> itemsOutOfScope, List<IValidation> deletedItems, IValidationScopeFinder finder, string pathToTarget)
		{
			List<IFullyQualifiedObject> validationRootObjects = rootObjects.Where(x => x.Final is PQCurve).ToList();
			var pqCurves = validationRootObjects.Select(x => x.Final).Cast<PQCurve>().ToList();

			// The priming scope covers the whole loop, and the scope list is fully built before
			// the using block disposes it.
			using (Toolkit.Common.FacadeAccessor.PrimeProperties(pqCurves, null))
			{
                List<ValidationItem> validationScope = new();

                foreach (var qualifiedObject in validationRootObjects)
                {
                    var gasWell = qualifiedObject.Final as PQCurve;

                    // Curves that fail IsGood are not validated; they are reported back through
                    // deletedItems instead.
                    if (gasWell.IsGood)
                        validationScope.AddRange(GetValidationScope(qualifiedObject, pathToTarget));
                    else
                        deletedItems.Add(gasWell);
                }

                return validationScope;
            }
		}

		private IEnumerable<ValidationItem> GetValidationScope(IFullyQualifiedObject qualifiedObject, string pathToTarget)
		{
			var pqCurve = qualifiedObject.Final as PQCurve;
			if (pqCurve == null)
				return Enumerable.Empty<ValidationItem>();

			// A root that is not an IValidation cannot be paired in a ValidationItem, so it yields
			// an empty sequence.
			var rootObject = qualifiedObject.Root as IValidation;
			if (rootObject == null)
				return Enumerable.Empty<ValidationItem>();

			// The item is built before the ownership check but is returned only if that check
			// passes.
			var validationItem = new ValidationItem(pqCurve, rootObject, pathToTarget);

			// If the property owner and the root object are different objects then its a genuine required validation item
			if (!pqCurve.Equals(rootObject) && !(rootObject is Operation))
				return new [] { validationItem };

			return Enumerable.Empty<ValidationItem>();
		}
	}
}
