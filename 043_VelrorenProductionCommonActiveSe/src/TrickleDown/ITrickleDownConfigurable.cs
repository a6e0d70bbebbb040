using JetBrains.Annotations;

namespace Velroren.Production.Common.ActiveServices.TrickleDown
{
    /// <summary>
    ///     Configurable with trickle-down of an <see cref="ITrickleDownLookup" />.
    /// </summary>
    public interface ITrickleDownConfigurable
    {
        /// <summary>
        ///     Configure the <see cref="ITrickleDownConfigurable" />.
        /// </summary>
        /// <param name="lookup">The lookup used for the configuration.</param>
        void Configure([NotNull] ITrickleDownLookup lookup);
    }
}
