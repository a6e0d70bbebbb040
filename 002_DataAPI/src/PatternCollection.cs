/*
 * Wraps each pattern in a PatternWithSet, keeping only patterns whose entity, intersected with its
 * workspace's current filter, has any completions. The filtered list is built once in the
 * constructor and then enumerated in input order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;

namespace DataAPI
{
    internal class PatternCollection : IEnumerable<PatternWithSet>
    {
        private readonly List<PatternWithSet> _patternsWithSet;
        public PatternCollection(IEnumerable<Pattern> patterns)
        {
            _patternsWithSet = new List<PatternWithSet>();
            foreach (var pattern in patterns)
                if (pattern.GetEntity().Intersect(pattern.Workspace.CurrentFilter).Completions.Any())
                   _patternsWithSet.Add(new PatternWithSet(pattern));
        }

        public IEnumerator<PatternWithSet> GetEnumerator()
        {
            return _patternsWithSet.GetEnumerator();
        }

        /// <summary>
        /// Non-generic enumeration reuses the generic enumerator over the same list.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
