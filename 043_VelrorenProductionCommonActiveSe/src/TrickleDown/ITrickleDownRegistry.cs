using System;
using JetBrains.Annotations;

namespace Velroren.Production.Common.ActiveServices.TrickleDown
{
    /// <summary>
    ///     Registry (not only lookup) for instances in a  system of <see cref="IActiveObject" />s.
    /// </summary>
    public interface ITrickleDownRegistry : ITrickleDownLookup
    {
        /// <summary>
        ///     Registers the an instance  with a optional key.
        /// </summary>
        /// <param name="value">The instance.</param>
        /// <param name="type">The type.</param>
        /// <param name="key">
        ///     The key. Used to distiniguish two instances of identical types from each other. The
        ///     empty string is allowed as a key for a non-empty resolved value.
        /// </param>
        void RegisterInstance([NotNull] object value, [NotNull] Type type, [CanBeNull] string key = null);
    }
}
