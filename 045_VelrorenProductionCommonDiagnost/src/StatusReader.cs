using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Common.Diagnostics
{
    /// <summary>Factory class for creating IStatusReader objects.</summary>
    public static class StatusReader
    {
        #region do-nothing

        /// <summary>
        /// Returns a reader object that does nothing. This is useful for
        /// suppressing output in some cases.
        /// </summary>
        public static IStatusReader DoNothing()
        {
            // The shared instance is created once on first use; its Dispose does nothing, so
            // handing it out many times is harmless.
            return _doNothing.Value;
        }

        /// <summary>
        /// Returns the object as a status reader, or null if it cannot be realized as one.
        /// </summary>
        public static IStatusReader Realize(object o)
        {
            IStatusReader reader;
            // Null comes back both for null input and for objects that cannot be realized, so
            // callers cannot tell the two apart.
            if (RealizerHelper.TryRealize<IStatusReader>(o, out reader))
            {
                return reader;
            }

            return null;
        }

        private static readonly Lazy<DoNothingImplementation> _doNothing = new Lazy<DoNothingImplementation>();

        /// <summary>
        /// A reader object that does absolutely nothing.
        /// </summary>
        public class DoNothingImplementation : IStatusReader
        {
            StatusEntryKind IStatusEntry.Kind
            {
                // EndRegion is reported so that code which looks at Kind treats this reader as an
                // empty region.
                get { return StatusEntryKind.EndRegion; }
            }

            DateTime IStatusEntry.Timestamp
            {
                // The time is read fresh on every call, so two reads may differ.
                get { return DateTime.Now; }
            }

            Guid IStatusEntry.Classification
            {
                get { return Guid.Empty; }
            }

            string IStatusEntry.Message
            {
                get { return null; }
            }

            string IStatusEntry.Description
            {
                get { return null; }
            }

            IEnumerable<KeyValuePair<string, string>> IStatusEntry.AdditionalProperties
            {
                get { return null; }
            }

            IEnumerable<IStatusReader> IStatusReader.Children
            {
                // Null children mean every walker in this assembly stops here without enumerating
                // anything.
                get { return null; }
            }

            bool IStatusFlags.HasErrors
            {
                get { return false; }
            }

            bool IStatusFlags.HasWarnings
            {
                get { return false; }
            }

            void IDisposable.Dispose()
            {
            }
        }

        #endregion do-nothing

        #region test

        /// <summary>
        /// An implementation of IStatusReader with settable properties, useful in unit tests.
        /// </summary>
        public class TestingImplementation : StatusData, IStatusReader
        {
            /// <summary>The child nodes.</summary>
            public virtual IEnumerable<IStatusReader> Children { get; set; }

            /// <summary>True if this node or a child node has an error.</summary>
            public virtual bool HasErrors
            {
                // Children whose kind is EndRegion are skipped, so errors below a closing marker
                // are not counted. This is evaluated again on every read, walking the whole
                // subtree.
                get { return Kind == StatusEntryKind.Error || (Children != null && Children.Any(child => child.Kind != StatusEntryKind.EndRegion && child.HasErrors)); }
            }

            /// <summary>True if this node or a child node has a warning.</summary>
            public virtual bool HasWarnings
            {
                get { return Kind == StatusEntryKind.Warning || (Children != null && Children.Any(child => child.Kind != StatusEntryKind.EndRegion && child.HasWarnings)); }
            }

            /// <summary>True if this object (or one of its ancestors) has been disposed.</summary>
            public virtual bool IsDisposed { get; set; }
            /// <summary>Marks this object as disposed.</summary>
            public virtual void Dispose()
            {
                // Only sets the flag; children are not disposed and nothing is released.
                this.IsDisposed = true;
            }
        }

        #endregion test
    }
}
