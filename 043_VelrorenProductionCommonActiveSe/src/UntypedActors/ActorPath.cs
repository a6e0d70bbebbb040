/*
 * Models an actor's location as an absolute URI plus a link to its parent path. A root comes from
 * a bare URI, and each child appends one escaped name segment to its parent's URI while keeping
 * the parent, so Parent, Root and navigation walk these links rather than parsing text. Equality,
 * hashing, ordering and ToString use the URI alone.
 */
namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    using System;
    using System.Linq;

    using Velroren.Production.Common.ActiveServices.ActiveObjects;
    using Velroren.Production.Common.ActiveServices.Navigation;
    using Velroren.Production.Common.Radix;

    /// <summary>
    /// Path to an actor that is used externally to allow tracking without requiring a hard reference to the actual ActorRef object.  This is based upon
    /// the Akka ActorPath object.
    /// </summary>
    internal sealed class ActorPath : IActorPath, INavigable
    {
        #region Fields

        private readonly ActorPath parent;
        private readonly Uri uri;

        #endregion

        #region Constructors and Destructors

        public ActorPath(Uri uri)
        {
            Preconditions.ArgumentNotNull(uri, "uri");
            // A root must be absolute with no query or fragment, because children are formed by
            // appending text to the end of this URI.
            Preconditions.ArgumentPredicate(uri.IsAbsoluteUri, "uri");
            Preconditions.ArgumentPredicate(string.IsNullOrEmpty(uri.Query), "uri");
            Preconditions.ArgumentPredicate(string.IsNullOrEmpty(uri.Fragment), "uri");

            this.uri = uri;
            this.parent = null;
        }

        public ActorPath(ActorPath parentActorPath, string name)
        {
            Preconditions.ArgumentNotNull(parentActorPath, "parentActorPath");
            Preconditions.ArgumentNotNull(name, "name");

            var parentSeparator = (parentActorPath.uri.ToString().EndsWith("/") ? string.Empty : "/");

            // The name is escaped here and unescaped again by Name, so Untyped Actor Guardian is
            // stored as Untyped%20Actor%20Guardian but read back with its spaces.
            var unsafeUri = string.Format(
                "{0}{1}{2}", 
                parentActorPath.uri, 
                parentSeparator, 
                Uri.EscapeUriString(name));

            this.uri = new Uri(unsafeUri);
            this.parent = parentActorPath;
        }

        #endregion

        #region Public Properties

        string IActorPath.Name
        {
            get
            {
                return Uri.UnescapeDataString(this.uri.Segments.Last());
            }
        }

        IActorPath IActorPath.Parent
        {
            get
            {
                return this.parent;
            }
        }

        IActorPath IActorPath.Root
        {
            get
            {
                // The cast holds because NavigateToRoot follows only ActorPath parent links.
                return (IActorPath)((INavigable)this).NavigateToRoot();
            }
        }

        #endregion

        #region Interface Implementations

        int IComparable<IActorPath>.CompareTo(IActorPath other)
        {
            // A null path ranks below every real path.
            if (other == null)
            {
                // All actor paths are higher than an invalid path.
                return 1;
            }

            // Otherwise orders by the absolute URIs in safe unescaped form with invariant culture.
            return Uri.Compare(this.uri, other.GetSourcedObject(), UriComponents.AbsoluteUri, UriFormat.SafeUnescaped, StringComparison.InvariantCulture);
        }

        bool IEquatable<IActorPath>.Equals(IActorPath other)
        {
            // The parent links play no part; only the URIs are compared.
            return other != null && this.uri.Equals(other.GetSourcedObject());
        }

        /// <summary>
        /// Gets the object that is being sourced by this object
        /// </summary>
        /// <returns>The sourced object</returns>
        Uri IObjectSource<Uri>.GetSourcedObject()
        {
            return this.uri;
        }

        INavigable INavigable.NavigateToRoot()
        {
            // Follows parent links until one has no parent; a root returns itself.
            var path = this;

            // Move to the topmost node
            while (path.parent != null)
            {
                path = path.parent;
            }

            return path;
        }

        /// <summary>
        /// The predicate matches ActorOf: only names that pass the active object
        /// rule are accepted here.
        /// </summary>
        bool INavigable.TryNavigateDown(string name, out INavigable destinationNavigable)
        {
            Preconditions.ArgumentNotNull(name, "name");
            Preconditions.ArgumentPredicate(ActiveObjectBase.IsValidActiveObjectName(name), "name");

            // After the name check this always succeeds, building the child path without checking
            // that such an actor exists.
            destinationNavigable = new ActorPath(this, name);
            return true;
        }

        bool INavigable.TryNavigateUp(out INavigable parentNavigable)
        {
            parentNavigable = this.parent;
            return this.parent != null;
        }

        #endregion

        #region Public Methods and Operators

        public override bool Equals(object obj)
        {
            return ((IEquatable<IActorPath>)this).Equals(obj as IActorPath);
        }

        /// <summary>
        /// Hashes the URI so that paths equal by URI also share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return this.uri.GetHashCode();
        }

        public override string ToString()
        {
            return this.uri.ToString();
        }

        #endregion
    }
}
