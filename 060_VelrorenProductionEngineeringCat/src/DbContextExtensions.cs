/*
 * Entity Framework helpers that save a detached object graph by merging it into the tracked copy
 * loaded from the database, remove a detached entity, and load a set with Include paths built from
 * the model. Keys and navigation properties come from entity set metadata reached through
 * ObjectContext, and entities are matched across the two graphs by equality predicates built over
 * those keys. UpdateDetachedEntityGraph loads the stored entity with its collection navigations,
 * copies scalar values onto it, then walks each collection recursively to update, delete or add
 * children. Nothing here calls SaveChanges, so the caller still has to save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Velroren.Production.Engineering.Catalogs
{
    internal static class DbContextExtensions
    {
        internal static void UpdateDetachedEntityGraph<T>(this DbContext context, T detachedEntity) where T : class
        {
            try
            {
                // Change detection is off during the merge so the many SetValues, Remove and Add
                // calls do not each trigger a scan of tracked entities; the finally block turns it
                // back on even when the merge throws.
                context.Configuration.AutoDetectChangesEnabled = false;
                // Loads the stored entity by key with its collection navigations included; null
                // means no row with these keys exists.
                var attachedEntity = context.ResolveAttachedEntity(detachedEntity, true);

                if (attachedEntity != null)
                {
                    context.Entry(attachedEntity).CurrentValues.SetValues(detachedEntity);
                    RecursivelyUpdateChildNavigationProperties(context, detachedEntity, attachedEntity);
                }
                else
                {
                    // With no stored match the whole detached graph is added, so its children are
                    // inserted along with it.
                    context.Set<T>().Add(detachedEntity);
                }
            }
            finally
            {
                // Sets the flag to true rather than restoring whatever value it had before the
                // call.
                context.Configuration.AutoDetectChangesEnabled = true;
            }
        }

        /// <summary>
        /// Synchronises only collection navigations; references to single entities are not
        /// followed. Stored children with no detached counterpart by key are deleted, matched ones
        /// get the detached values and are recursed into, and detached children with no stored
        /// counterpart are added to the stored collection.
        /// </summary>
        private static void RecursivelyUpdateChildNavigationProperties(DbContext context, object detachedEntity, object attachedEntity)
        {
            var properties = context.GetNavigationPropertiesFor(detachedEntity.GetType()).Where(i => typeof(IEnumerable).IsAssignableFrom(i.PropertyType));

            foreach (var navigationProperty in properties)
            {
                var detachedChildDataAsEnumertable = navigationProperty.GetValue(detachedEntity, null) as IEnumerable;

                if (detachedChildDataAsEnumertable != null)
                {
                    // The element type comes from the collection's generic argument, so collection
                    // navigations must be declared with a generic type such as ICollection<T>.
                    var elementType = navigationProperty.PropertyType.GetGenericArguments()[0];
                    var keyPropertiesForNavigatedProperty = context.GetKeysFor(elementType).ToList();

                    var attachedChildData = (IEnumerable)navigationProperty.GetValue(attachedEntity, null);
                    // Copying to a list keeps the loop below independent of changes the removals
                    // make to the tracked collection.
                    var attachedChildDataList = attachedChildData.Cast<object>().ToList();

                    var detachedChildDataList = detachedChildDataAsEnumertable.Cast<object>().ToList();

                    foreach (var attachedDataItem in attachedChildDataList)
                    {
                        var match = MatchPredicate(attachedDataItem, keyPropertiesForNavigatedProperty).Compile();
                        // SingleOrDefault throws if two detached children carry the same key
                        // values.
                        var detachedDataItem = detachedChildDataList.SingleOrDefault(match);

                        if (detachedDataItem != null)
                        {
                            context.Entry(attachedDataItem).CurrentValues.SetValues(detachedDataItem);
                            RecursivelyUpdateChildNavigationProperties(context, detachedDataItem, attachedDataItem);
                        }
                        else
                        {
                            // Marks the stored child deleted through the set for its runtime type.
                            context.Set(attachedDataItem.GetType()).Remove(attachedDataItem);
                        }
                    }

                    foreach (var detachedDataItem in detachedChildDataList)
                    {
                        var match = MatchPredicate(detachedDataItem, keyPropertiesForNavigatedProperty).Compile();
                        // A detached child whose key matches no stored child, for example a new
                        // one whose key 0 matches no stored row, is appended to the stored
                        // collection through the Add method found by reflection on the property's
                        // declared type.
                        var attachedDataItem = attachedChildDataList.Any(match);

                        if (!attachedDataItem)
                        {
                            // add
                            var addMethod = navigationProperty.PropertyType.GetMethod("Add");
                            addMethod.Invoke(attachedChildData, new[] { detachedDataItem });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks the entity up by key without includes and marks the tracked copy deleted.
        /// </summary>
        internal static void RemoveDetachedEntity<T>(this DbContext context, T entity) where T : class
        {
            var attachedEntity = context.ResolveAttachedEntity(entity, false);
            context.Set<T>().Remove(attachedEntity);
        }

        /// <summary>
        /// Overload of Set&lt;T&gt;() that adds Include paths: forward paths follow collection
        /// navigations down the graph, backward paths the single-entity references. Example: for
        /// Compressor with only the forward flag the sole path is CompressorCurves, since
        /// CompressorCurve has no collection to follow.
        /// </summary>
        internal static IQueryable<T> Set<T>(this DbContext context, bool includeForwardNavigationProperties, bool includeBackwardNavigationProperties = false) where T : class
        {
            IQueryable<T> set = context.Set<T>().AsQueryable();

            if (includeForwardNavigationProperties || includeBackwardNavigationProperties)
            {
                var navigationPropertyNames = context.RecursivelyGetNavigationPropertiesFor(typeof(T), null, includeForwardNavigationProperties, includeBackwardNavigationProperties);

                set = navigationPropertyNames.Aggregate(set, (i, navigationPropertyName) => i.Include(navigationPropertyName));
            }

            return set;
        }

        /// <summary>
        /// With both flags every navigation property is considered, with only the backward flag
        /// just references, and with only the forward flag just collections. A reference is added
        /// when its type differs from the current type; a collection whose element type differs is
        /// added and then explored further, giving dotted paths such as
        /// Parent.Children.GrandChildren.
        /// </summary>
        private static IEnumerable<string> RecursivelyGetNavigationPropertiesFor(this DbContext context, Type type, string prefix = null, bool includeForwardNavigationProperties = true, bool includeBackwardNavigationProperties = false)
        {
            var result = new List<string>();

            if (!includeForwardNavigationProperties && !includeBackwardNavigationProperties)
                return result;

            IEnumerable<PropertyInfo> navigationProperties;
            if (includeBackwardNavigationProperties)
            {
                if (includeForwardNavigationProperties)
                    navigationProperties = context.GetNavigationPropertiesFor(type);
                else
                    navigationProperties = context.GetNavigationPropertiesFor(type).Where(i => !typeof(IEnumerable).IsAssignableFrom(i.PropertyType));
            }
            else
            {
                navigationProperties = context.GetNavigationPropertiesFor(type).Where(i => typeof(IEnumerable).IsAssignableFrom(i.PropertyType));
            }

            foreach (var navigationProperty in navigationProperties)
            {
                // The prefix carries the path from the root; at the top level it is null and the
                // bare property name is used.
                string path = string.IsNullOrWhiteSpace(prefix) ? navigationProperty.Name : $"{prefix}.{navigationProperty.Name}";

                if (includeBackwardNavigationProperties && !typeof(IEnumerable).IsAssignableFrom(navigationProperty.PropertyType))
                {
                    if (navigationProperty.PropertyType.UnderlyingSystemType != type)
                        result.Add(path);
                }
                else
                {
                    var elementType = navigationProperty.PropertyType.GetGenericArguments()[0];

                    if (elementType != type)
                    {
                        result.Add(path);
                        // The recursive call passes false for the backward flag, so reference
                        // paths appear only at the top level.
                        result.AddRange(context.RecursivelyGetNavigationPropertiesFor(elementType, path, includeForwardNavigationProperties, false));
                    }
                }
            }

            return result;
        }

        private static T ResolveAttachedEntity<T>(this DbContext context, T detachedEntity, bool includeNavigationProperties) where T : class
        {
            var set = context.Set<T>(includeNavigationProperties, false);
            var keyProperties = context.GetKeysFor(typeof(T)).ToList();

            // SingleOrDefault returns null when nothing matches and throws if the key matches more
            // than one row.
            return set.SingleOrDefault(MatchPredicate(detachedEntity, keyProperties));
        }

        /// <summary>
        /// Builds a predicate from the entity's current key values, casting the parameter to the
        /// entity's runtime type E so it works when T is object, as in the child walk, where the
        /// key properties belong to the runtime type. Example: keys A = 5 and B = 2 give x =&gt;
        /// ((E)x).A == 5 &amp; ((E)x).B == 2. keyProperties must hold at least one entry.
        /// </summary>
        private static Expression<Func<T, bool>> MatchPredicate<T>(T entity, IList<PropertyInfo> keyProperties) where T : class
        {
            var keyValues = keyProperties.Select(i => i.GetValue(entity, null)).ToList();

            var parameter = Expression.Parameter(typeof(T));
            var convert = Expression.Convert(parameter, entity.GetType());

            Expression filter = Expression.Equal(Expression.Property(convert, keyProperties[0]), Expression.Constant(keyValues[0]));

            for (int i = 1; i < keyProperties.Count; i++)
            {
                // Expression.And on two booleans is a logical and without short-circuit, giving
                // the same result as AndAlso here.
                filter = Expression.And(filter, Expression.Equal(Expression.Property(convert, keyProperties[i]), Expression.Constant(keyValues[i])));
            }

            return Expression.Lambda<Func<T, bool>>(filter, parameter);
        }

        private static IEnumerable<PropertyInfo> GetKeysFor(this IObjectContextAdapter context, Type entityType)
        {
            // Maps the model's key member names to CLR properties by name, so property names must
            // match the model.
            return context.EntitySet(entityType).ElementType.KeyMembers.Select(i => i.Name).Select(entityType.GetProperty);
        }

        private static IEnumerable<PropertyInfo> GetNavigationPropertiesFor(this IObjectContextAdapter context, Type entityType)
        {
            // Same name-based mapping, applied to the model's navigation properties.
            return context.EntitySet(entityType).ElementType.NavigationProperties.Select(i => i.Name).Select(entityType.GetProperty);
        }

        private static EntitySet EntitySet(this IObjectContextAdapter context, Type entityType)
        {
            var objectContext = context.ObjectContext;

            // Reflection calls the parameterless generic CreateObjectSet for a type known only at
            // run time, then reads the EntitySet property of the resulting ObjectSet to reach the
            // model metadata.
            MethodInfo method = objectContext.GetType().GetMethod("CreateObjectSet", new Type[] { });
            MethodInfo genericMethod = method.MakeGenericMethod(entityType);

            var objectSet = genericMethod.Invoke(objectContext, null);

            PropertyInfo entitySetProperty = objectSet.GetType().GetProperty("EntitySet");
            var entitySet = (EntitySet)entitySetProperty.GetValue(objectSet, null);
            return entitySet;
        }
    }
}
