/*
 * Wraps how actor instances are made, together with the supervision strategy and shutdown-critical
 * flag that a cell reads from it. Create gives props that build a fresh TActor through its
 * parameterless constructor on every NewActor call, so each start or restart of a cell gets a new
 * instance. WithIsSystemShutdownCritical leaves the original untouched and returns a wrapper that
 * carries the new flag and passes NewActor through to the wrapped props.
 */
namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    using JetBrains.Annotations;

    using Velroren.Production.Common.ActiveServices.Supervision;
    using Velroren.Production.Common.Radix;

    /// <summary>
    /// Abstract class that is used to encapsulates construction of a particular actor type.  By having this as an explicit object rather than simply
    /// creating the actor whenever the ActorPath set, it is possible to store information about the actors, such as the initial parameters (which
    /// are captured as part of the constructor), or defer the construction until as late as possible.
    /// </summary>
    public abstract class ActorProps
    {
        #region Constructors and Destructors

        [NotNull]
        public static ActorProps Create<TActor>(SupervisionStrategy supervisionStrategy = null)
            where TActor : ActorBase, new()
        {
            return new TemplatedActorProps<TActor>(supervisionStrategy);
        }

        [NotNull]
        public abstract ActorBase NewActor();

        #endregion

        #region Methods

        internal ActorProps(SupervisionStrategy supervisionStrategy)
        {
            // A null strategy falls back to SupervisionStrategy.ActorDefault, so props built
            // through this constructor always have a strategy.
            this.SupervisionStrategy = supervisionStrategy ?? SupervisionStrategy.ActorDefault;
        }

        internal ActorProps([NotNull] ActorProps originalProps)
        {
            Preconditions.ArgumentNotNull(originalProps, "originalProps");

            this.SupervisionStrategy = originalProps.SupervisionStrategy;
            this.IsSystemShutdownCritical = originalProps.IsSystemShutdownCritical;
        }

        #endregion

        #region Public Properties

        public bool IsSystemShutdownCritical { get; private set; }

        public SupervisionStrategy SupervisionStrategy { get; private set; }

        #endregion

        #region Public Methods and Operators

        [NotNull]
        public ActorProps WithIsSystemShutdownCritical(bool isSystemShutdownCritical)
        {
            // The object initializer can reach the private setter because DelegatingActorProps is
            // nested inside ActorProps; the wrapper takes its strategy from this props.
            return new DelegatingActorProps(this) { IsSystemShutdownCritical = isSystemShutdownCritical };
        }

        #endregion

        private sealed class DelegatingActorProps : ActorProps
        {
            #region Fields

            [NotNull]
            private readonly ActorProps nestedProps;

            #endregion

            #region Constructors and Destructors

            public DelegatingActorProps([NotNull] ActorProps nestedProps)
                : base(nestedProps.SupervisionStrategy)
            {
                Preconditions.ArgumentNotNull(nestedProps, "nestedProps");

                // Unwraps any chain of wrappers so that NewActor is a single hop: calling
                // WithIsSystemShutdownCritical(true) and then (false) yields a wrapper around the
                // templated props itself, not around the first wrapper, with the flag false.
                while (nestedProps is DelegatingActorProps)
                {
                    nestedProps = ((DelegatingActorProps)nestedProps).nestedProps;
                }

                this.nestedProps = nestedProps;
            }

            #endregion

            #region Public Methods and Operators

            public override ActorBase NewActor()
            {
                return this.nestedProps.NewActor();
            }

            #endregion
        }

        private sealed class TemplatedActorProps<TActor> : ActorProps
            where TActor : ActorBase, new()
        {
            #region Constructors and Destructors

            public TemplatedActorProps(SupervisionStrategy supervisionStrategy)
                : base(supervisionStrategy)
            {
            }

            #endregion

            #region Public Methods and Operators

            public override ActorBase NewActor()
            {
                // Returns a new instance on each call, which matters when ActorCell runs
                // InitializeNewActor again after a restart.
                return new TActor();
            }

            #endregion
        }
    }
}
