/*
 * Decides whether an annotation belongs to a given set of entities by comparing keys built from
 * name and category. The constructor builds the key set once from the seed entities. Match then
 * builds the same key from an annotation's fields and looks it up.
 */
using System.Collections.Generic;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common.Helpers;

namespace Velroren.Production.Ofm.Charts.Common
{
	internal class EntityAnnotationMatcher
	{
		private readonly HashSet<string> _uniqueEntityNames;

		public EntityAnnotationMatcher(IEnumerable<Entity> entitySeeds)
        {
			_uniqueEntityNames = new HashSet<string>();
			foreach (var seed in entitySeeds)
			{
				string entityName = GetEntityUniqueName(seed);
				// Seeds that are null or lack a name or a category produce no key and are skipped;
				// a duplicate key is stored once.
				if (!string.IsNullOrEmpty(entityName))
				{
					_uniqueEntityNames.Add(entityName);
				}
			}
		}

		public bool Match(Annotation annotation)
		{
			// An annotation missing either field never matches, because no key was ever stored for
			// a missing part.
			if (string.IsNullOrEmpty(annotation.EntityName) || string.IsNullOrEmpty(annotation.EntityCategory))
			{
				return false;
			}

			string entityName = GetEntityUniqueName(annotation.EntityName, annotation.EntityCategory);
			return _uniqueEntityNames.Contains(entityName);
		}

		private string GetEntityUniqueName(Entity entity)
		{
			if (entity == null)
				return null;

			string name = entity.Name;
			string category = WorkspaceUtilities.GetCategoryName(entity);
			if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(category))
			{
				return null;
			}

			return GetEntityUniqueName(name, category);
		}

		private string GetEntityUniqueName(string entityName, string entityCategory)
		{
			// For example, "W-1" and "Well" give "W-1<>Well"; the set compares keys
			// case-sensitively, so "w-1<>Well" would not match.
			return entityName + "<>" + entityCategory;
		}
	}
}
