/*
 * Turns a list of filter pairs into a search query and works out which properties a response
 * should carry. The constructor copies each filter, records the first path segment of each filter
 * key and property-filter entry, and sets Select to None, All or Some. It then builds the set of
 * properties to keep, which always holds "@id" and "@type". If the first "@type" filter with
 * exactly one value resolves to a full type name, CheckLink looks for a parent-link filter,
 * resolves its values into LinkedItems and drops that filter from the list. HasSingleType must run
 * first, because it sets UniqueType, which CheckLink and FindLinkedItems read.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi;
using System.Linq;
using System.Collections;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public class SearchQuery : List<KeyValuePair<string, IEnumerable<string>>>
    {
        private const string Asterisk = "*";
        private readonly IStatus _status;
        private readonly IDomainObjectMetadataProvider _provider;
        /// <summary>
        /// Filled in the constructor and exposed through PropertiesToKeep.
        /// </summary>
        private readonly HashSet<string> _propertiesToKeep = new HashSet<string>();  
        public SearchQuery(List<KeyValuePair<string, IEnumerable<string>>> filterMap, IEnumerable<string> propertyFilter, IDomainObjectMetadataProvider provider, IStatus status)
        {
            _provider = provider;
            _status = status;
            foreach (var filter in filterMap)
            {
                Add(filter);
                    // Only the first segment is recorded, so a key "/name/first" adds "name",
                    // since the leading empty entry is removed.
                    var split = filter.Key.Split(Slash, StringSplitOptions.RemoveEmptyEntries);
                    _properties.Add(split[0]);                
            }
            // A filter such as ["a", "*"] collapses to ["*"], so the check below selects All.
            ModifiedPropertiesFilter = HandelAstriksInPropertyFilter(propertyFilter);
            Select = ProertiesSelect.None;
            if (ModifiedPropertiesFilter.Contains(Asterisk))
            {
                Select = ProertiesSelect.All;
            }
            else if (ModifiedPropertiesFilter.Any())
            {
                Select = ProertiesSelect.Some;
                foreach (var filter in ModifiedPropertiesFilter)
                {
                    var split = filter.Split(Slash, StringSplitOptions.RemoveEmptyEntries);
                    _properties.Add(split[0]);
                }
            }
            _propertiesToKeep.Add("@id");
            _propertiesToKeep.Add("@type");            
            // This is the Some case: the requested names are kept along with the two fixed ones.
            if(ModifiedPropertiesFilter.Any() && !(ModifiedPropertiesFilter.Contains(Asterisk)))
            {                
                _propertiesToKeep.UnionWith(ModifiedPropertiesFilter);                
            }
            // Link detection needs a resolved type to look up parent-link metadata.
            if (HasSingleType())
            {
                CheckLink();
            }
        }

        public ProertiesSelect Select { get; set; }
        /// <summary>
        /// First path segments gathered from both the filter keys and the property filter.
        /// </summary>
        private readonly HashSet<string> _properties = new HashSet<string>();        public IEnumerable<string> PropertiesToKeep
        {
            get { return _propertiesToKeep; }
        }

        private static readonly char[] Slash = new[] { '/' };

        /// <summary>
        /// Under All, the shared static empty set is returned in place of the collected names.
        /// </summary>
        private static readonly HashSet<string> EmptyStringHashSet = new HashSet<string>();        public HashSet<string> GetProperties()
        {            
            if (Select == ProertiesSelect.All)
                return EmptyStringHashSet;

            return _properties;
        }
        public IEnumerable<string> ModifiedPropertiesFilter { get; private set; }
        public bool IsLink { get; private set; }
        public string LinkProperty { get; private set; }
        public IEnumerable<ModelItem> LinkedItems { get; private set; }
        private string UniqueType { get; set; }
        public enum ProertiesSelect
        {
            None = 0,
            All = 1,
            Some = 2
        }
        private bool HasSingleType()
        {
            foreach (var item in this)
            {
                var key = item.Key;
                // A leading slash is stripped, so "/@type" and "@type" match alike.
                if (key.Length > 0 && key[0] == '/')
                {
                    key = key.Remove(0, 1);
                }
                // A "@type" filter with several values is skipped; the first one with exactly one
                // value decides the result.
                if (key.Equals("@type") && item.Value.Count() == 1)
                {
                    UniqueType = _provider.GetFullNameFromMetaName(item.Value.First());
                    return !string.IsNullOrEmpty(UniqueType);
                }
            }
            return false;
        }

        private void CheckLink()
        {
            // If the type has no metadata, LinkedItems stays null and IsLink stays false.
            var domainObjectMetaData = _provider.GetDomainObject(UniqueType);
            if (domainObjectMetaData == null)
            {
                return;
            }
            LinkedItems = new List<ModelItem>();
            foreach (var item in this)
            {
                var key = item.Key;
                if (key.Length > 0 && key[0] == '/')
                {
                    key = key.Remove(0, 1);
                }
                var splitted = key.Split('/');
                // A key such as "/parent/@id" splits into ["parent", "@id"] and is a candidate;
                // keys with a wildcard or other depths are not.
                if (splitted.Length == 2 && !key.Contains("*"))
                {
                    // LinkProperty is assigned before the parent-link check, so it keeps the last
                    // candidate name seen even when none matches.
                    LinkProperty = splitted[0];
                    var linkProperty = domainObjectMetaData.Properties.FirstOrDefault(p => p.Name == LinkProperty);
                    if (linkProperty != null && linkProperty.IsParentLink)
                    {
                        FindLinkedItems(item.Value);
                        IsLink = LinkedItems != null;
                        // The list is changed during its own enumeration, so the method must
                        // return at once without advancing the enumerator.
                        Remove(item);
                        return;
                    }
                }
            }
        }

        private IList<string> HandelAstriksInPropertyFilter(IEnumerable<string> propertyFilter)
        {
            // The input is enumerated once into a list, which is returned when no asterisk is
            // present.
            var result = propertyFilter.ToList();
            if (result.Any(filter => filter == Asterisk))
                return new[] { Asterisk };
            return result;
        }

        private void FindLinkedItems(IEnumerable<string> linkIds)
        {
            foreach (var item in linkIds)
            {
                // Each link value is resolved through the shared helper; links that yield no
                // domain object are skipped.
                var id = Controllers.Helpers.Utility.GetDomainObjectFromLink(item, _status, _provider);
                if (!id.IsNone)
                {
                    var idDictionary = id.Value;
                    var properties = idDictionary.Where(k => k.Value != null).ToList();
                    foreach (var property in properties)
                    {
                        // A value counts when its runtime type has a generic argument whose full
                        // name equals UniqueType, for example a collection of the queried type.
                        var genericTypes = property.Value.GetType().GetGenericArguments();
                        foreach (var genericType in genericTypes)
                        {
                            if (genericType.FullName == UniqueType)
                            {
                                // The items are appended to the list CheckLink created, so
                                // LinkedItems gathers items from every link value.
                                var singleProperty = (IDomainObjectCollection<ModelItem>)property.Value;
                                if (singleProperty != null)
                                {
                                    ((List<ModelItem>)LinkedItems).AddRange(singleProperty);
                                }
                            }
                        }
                    }
                }
            }
        }

    }
}
