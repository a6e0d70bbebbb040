using System;
using JetBrains.Annotations;
using Velroren.Production.Common.ActiveServices.Navigation;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    /// <summary>
    /// Common interface exposed by paths to <see cref="IActiveObject"/>s.
    /// </summary>
    public interface IActorPath : INavigable, IObjectSource<Uri>, IEquatable<IActorPath>,  IComparable<IActorPath>
    {
        /// <summary>
        /// Gets the name of this activeObject, the last part of the path.
        /// (As defined when the actorPath was created).
        /// </summary>
        string Name { [NotNull] get; }

        /// <summary>
        /// The parent of this actorpath or null if it is the root.
        /// </summary>
        IActorPath Parent { get; }

        /// <summary>
        /// Gets the root of the path.
        /// </summary>
        IActorPath Root { [NotNull] get; }
    }
}
