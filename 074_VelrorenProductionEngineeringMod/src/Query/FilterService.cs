namespace Velroren.Production.Engineering.Model.Infrastructure.Query
{
    using global::System;
    using global::System.Collections;
    using global::System.Globalization;
    using Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Query.Internal;
    using Internal.Functional;
    using global::System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.System;

    /// <summary>
    /// Both filters read the whole input right away and return a new list, not a lazy sequence.
    /// </summary>
    static class FilterService
    {
        /// <summary>
        /// Filters the specified objects to the given type.
        /// </summary>
        /// <param name="objects">The objects.</param>
        /// <param name="objectType">Type of the object.</param>
        public static IEnumerable TypeFilter(IEnumerable objects, Type objectType)
        {
            ArgumentValidation.CheckForNullReference(objectType, "objectType");
            var result = new ArrayList();
            foreach (object obj in objects)
            {
                // A null element throws here, because GetType is called on it.
                if (objectType.IsAssignableFrom(obj.GetType()))
                {
                    result.Add(obj);
                }
            }

            return result;
        }

        /// <summary>
        /// Filters the specified objects by the given predicate and type.
        /// </summary>
        /// <param name="objects">The objects.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="predicate">The predicate.</param>
        public static IEnumerable Filter(IEnumerable objects, Type objectType, IPredicate predicate)
        {
            // Any IPredicate that is not a Predicate, null included, is treated as always true, so
            // every object passes.
            Predicate predicateToApply = predicate as Predicate;
            if (predicateToApply == null)
                predicateToApply = Predicate.AlwaysTrue;
            
            IUnaryPredicate adtPredicate = CreateAdtPredicate(predicateToApply, objectType);

            List<object> result = new List<object>();
            foreach (object obj in objects)
            {
                if (EvaluateAdtPredicate(obj, adtPredicate))
                {
                    result.Add(obj);
                }
            }
           
            return result;            
        }
        
        /// <summary>
        /// Creates the adt predicate.
        /// </summary>
        /// <param name="predicate">The predicate.</param>
        /// <param name="type">The type.</param>
        private static IUnaryPredicate CreateAdtPredicate(Predicate predicate, Type type)
        {
            // HostingException is rethrown unchanged; every other failure is wrapped in a
            // QueryException carrying the predicate text.
            try
            {
                return PredicateEvaluator.Create(predicate, type);
            }
            catch (HostingException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new QueryException(ex, string.Format(CultureInfo.InvariantCulture, ResourceStrings.CouldNotCreateUnaryPredicate, predicate));
            }
        }

        /// <summary>
        /// Evaluates the adt predicate.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="predicate">The predicate.</param>
        private static bool EvaluateAdtPredicate(object obj, IUnaryPredicate predicate)
        {
            // Same wrapping as predicate creation, so a failure on any object stops the whole
            // filter.
            try
            {
                return predicate.Eval(obj);
            }
            catch (HostingException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new QueryException(ex, string.Format(CultureInfo.InvariantCulture, ResourceStrings.CouldNotEvaluatePredicate, predicate));
            }
        }

    }
}
