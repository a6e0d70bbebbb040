/*
 * Maps domain-object runtime types to the property names deprecated for them and answers lookups
 * against that table, where only WellHead has an entry. Matching uses the exact runtime type, so a
 * subclass of WellHead gets no deprecated names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public class DeprecatedPropertiesService : IDeprecatedPropertiesService
	{
		private static readonly Dictionary<Type, IEnumerable<string>> _mapping = new Dictionary<Type, IEnumerable<string>>()
		{
			{typeof(WellHead), new []{"WHPVSDCoefficient"} }
		};

		public IEnumerable<string> DeprecatedProperties(IOdtDictionary domainObject)
		{
			return _mapping.TryGetValue(domainObject.GetType(), out var value) ? value : Enumerable.Empty<string>();
		}

		public bool IsPropertyDeprecated(IOdtDictionary domainObject, string property)
		{
			return _mapping.TryGetValue(domainObject.GetType(), out var value) && value.Contains(property);
		}

		public IEnumerable<string> GetPropertyNames(IOdtDictionary domainObject)
		{

			if (!_mapping.TryGetValue(domainObject.GetType(), out var value))
			{
				return domainObject.Keys;
			}

			// Returns the keys followed by the deprecated names; a name already present in Keys
			// appears twice.
			return domainObject.Keys.Concat(value);
		}
	}
}
