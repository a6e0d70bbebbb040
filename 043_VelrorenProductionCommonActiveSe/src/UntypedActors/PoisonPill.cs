namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    /// <summary>
    /// Message indicating that an actor should terminate as soon as possible.  This may or may not be a
    /// failure response depending upon how this was sent, although by convention it is normally considered
    /// a failure for actors to be shutdown via poison message.
    /// </summary>
    public sealed class PoisonPill : SystemMessage
    {
        #region Static Fields

        /// <summary>
        /// Both instances are shared, and user code cannot create other pills because the
        /// constructor is internal.
        /// </summary>
        public static readonly PoisonPill Failure = new PoisonPill(true);

        public static readonly PoisonPill Normal = new PoisonPill(false);
        #endregion

        #region Constructors and Destructors

        internal PoisonPill(bool isFailure)
        {
            this.IsFailure = isFailure;
        }

        #endregion

        #region Public Properties

        public bool IsFailure { get; private set; }

        #endregion
    }
}
