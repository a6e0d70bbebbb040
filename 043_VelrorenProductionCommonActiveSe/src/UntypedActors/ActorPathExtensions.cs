namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    using System;

    using Velroren.Production.Common.Radix;

    /// <summary>
    /// Extension methods that operate on IActorPath
    /// </summary>
    public static class ActorPathExtensions
    {
        #region Public Methods and Operators

        /// <summary>
        /// Gets the .NET System URI associated with the given actor path.  From this the standard parts of the path may be extracted.
        /// </summary>
        public static Uri GetUri(this IActorPath actorPath)
        {
            // Reads the URI through the IObjectSource interface of the path.
            return actorPath.GetSourcedObject();
        }

        #endregion
    }
}
