namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    /// <summary>
    /// Actor guardian meant to be tied of the top of the default hierarchy.
    /// </summary>
    internal class GuardianActor : ActorBase
    {
        #region Constants

        /// <summary>
        /// The name used for the root guardian of the actor hierarchy.
        /// </summary>
        internal static string GuardianName
        {
            get
            {
                return "Untyped Actor Guardian";
            }
        }

        #endregion
    }
}
