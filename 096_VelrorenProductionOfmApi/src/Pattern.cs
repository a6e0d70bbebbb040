/*
 * Models one pattern inside a pattern set as a named workspace item that refers to its set by
 * name, holds a colour and an ordered list of dated entries, and can act as the source of an
 * Entity. Entries are appended through AddPatternEntry, and each one names a completion that is
 * resolved only when read. The unique name joins the set's permanent name and the pattern name
 * with an arrow, and PatternSet's name indexer uses that key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    [WorkspaceItem(WorkspaceItemType.Pattern)]
    [DataContract]
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Disposable Singleton")]
    public sealed class Pattern : NamedWorkspaceItem, IEntitySource
    {
        [DataMember(Order = 0)]
        internal WorkspaceItemNameReference<PatternSet> patternSetReference;

        /// <summary>
        /// Stays null after the parameterless constructor unless something else fills it. While it
        /// is null, Entries returns null and AddPatternEntry adds nothing.
        /// </summary>
        [DataMember(Order = 1)] private IList<PatternEntry> _patternEntries;

        private Entity _entity;

        private RgbaColor _rgbaColor;

        private string _path;

        internal Pattern() { }

        internal Pattern(WorkspaceItemId id, string name, uint internalIndex)
            : base(id, name, internalIndex)
        {
            _patternEntries = new List<PatternEntry>();
        }

        public PatternSet PatternSet
        {
            get { return patternSetReference.Reference; }
        }

        public override WorkspaceItem Parent
        {
            get { return PatternSet; }
        }

        Entity IObjectSource<Entity>.GetSourcedObject()
        {
            // Follows the same lazy rule as CategoryValue: a null or filtered entity is replaced
            // with a new Entity under a fresh id.
            if (_entity == null || _entity.IsFiltered)
            {
                var id = WorkspaceItemId.New(Id.WorkspaceId, WorkspaceItemType.Entity);
                _entity = new Entity(id, Name, this);
            }
            return _entity;
        }

        public IEnumerable<PatternEntry> Entries
        {
            get { return _patternEntries; }
        }

        [DataMember(Order = 2)]
        public RgbaColor RgbaColor
        {
            get
            {
                return _rgbaColor;
            }
            internal set
            {
                _rgbaColor = value;
            }
        }

        internal void AddPatternEntry(ushort workspaceId, string completionName, DateTime date, double factor, double loss)
        {
            if (_patternEntries != null)
            {
                _patternEntries.Add(new PatternEntry(workspaceId, completionName, date, factor, loss));
            }
        }

        internal string PatternSetName
        {
            get { return patternSetReference.PermanentName; }
        }

        internal override string UniqueName
        {
            get { return MakeUniqueName(PatternSetName, Name); }
        }

        internal static string MakeUniqueName(string patternSetName, string patternName)
        {
            // A set named "Decline" and a pattern named "P1" give "Decline→P1".
            return String.Format("{0}→{1}", patternSetName, patternName);
        }

        public override string Path
        {
            get
            {
                // Trailing backslashes of the set's path are dropped before base.Path is appended,
                // and the result is cached for later reads.
                return _path ?? (_path = $"{PatternSet.Path.TrimEnd('\\')}{base.Path}");
            }
        }
    }
}
