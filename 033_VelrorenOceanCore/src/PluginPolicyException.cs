using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Exception thrown when a plugin policy is violated.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    [SuppressMessage("Microsoft.Design", "CA1064:ExceptionsShouldBePublic")]
    public class PluginPolicyException: Exception
    {
        /// <summary>
        /// Gets or sets the plugin reported the failure of the policy.
        /// </summary>
        public ComponentRuntimeInformation Plugin
        {
            // No constructor assigns this, so it stays null unless the thrower sets it after
            // construction. Handlers reading it must allow for null.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the plugin policy.
        /// </summary>
        public string PolicyName
        {
            // Every constructor leaves this null too. It is kept apart from Message, so the
            // thrower must set it separately for handlers to see which rule failed.
            get;
            set;
        }

        /// <summary>
        /// Creates an instance of the <see cref="PluginPolicyException"/> class.
        /// </summary>
        public PluginPolicyException() : this(null, null)
        {

        }

        /// <summary>
        /// Creates an instance of the <see cref="PluginPolicyException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public PluginPolicyException(string message) : this(message, null)
        {
        }

        /// <summary>
        /// Creates an instance of the <see cref="PluginPolicyException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">An existing exception.</param>
        public PluginPolicyException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
