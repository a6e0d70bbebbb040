/*
 * Keeps the members of an OFM type in a dictionary keyed by name; internal code works on the live
 * dictionary, while GetMembers hands out a copy.
 */
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Api.PlugIn
{
    public abstract class OfmTypeMemberCollection
    {
        private readonly Dictionary<string, OfmTypeMember> _members = new Dictionary<string, OfmTypeMember>();

        internal OfmTypeMemberCollection()
        {
        }

        internal Dictionary<string, OfmTypeMember> Members { get { return _members; } }

        public Dictionary<string, OfmTypeMember> GetMembers()
        {
            // Changing the entries of the copy leaves the collection unchanged, but the member
            // objects themselves are shared.
            return new Dictionary<string, OfmTypeMember>(_members);
        }
    }
}
