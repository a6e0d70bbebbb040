using System;
using System.Runtime.Serialization;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.TrickleDown
{
    /// <summary>Exception raised when the requested instance cannot be found.</summary>
    [Serializable]
    public sealed class TrickleDownNotFoundException : InvalidOperationException
    {
        private string? missingKey;

        private string missingTypeName;

        /// <summary>Initializes this instance.</summary>
        /// <param name="missingType">Type of the value that was not found.</param>
        /// <param name="missingKey">Key of the value that was not found.</param>
        public TrickleDownNotFoundException([NotNull] Type missingType, [CanBeNull] string? missingKey)
            : base($"No trickle-down value for type {missingType.Name} and key {(missingKey != null ? $"\"{missingKey}\"" : "(null)")}")
        {
            Preconditions.ArgumentNotNull(missingType, nameof(missingType));

            // Only the type name is kept, not the Type itself, so the exception stays
            // serializable. Types with the same name in different namespaces look identical in it.
            MissingTypeName = missingType.Name;
            MissingKey = missingKey;
        }

        /// <summary>Initializes this instance with serialized data.</summary>
        /// <param name="info">The <see cref="SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the source or destination.</param>
        public TrickleDownNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The keys must match those written in GetObjectData. A null MissingKey is written as
            // null and read back as null.
            MissingKey = info.GetString("MissingKey");
            MissingTypeName = info.GetString("MissingTypeName");
        }

        /// <summary>Gets the name of the <see cref="Type">type</see> of the value that was not found.</summary>
        /// <value>The name of the missing <see cref="Type">type</see>.</value>
        [NotNull]
        [PublicAPI]
        public string MissingTypeName
        {
            get { return missingTypeName; }
            private set { missingTypeName = value; }
        }

        /// <summary>Gets the key of the missing value, or <see langword="null"/> to indicate the default (unnamed) instance.</summary>
        /// <value>The missing value's key.</value>
        [CanBeNull]
        public string? MissingKey
        {
            get { return missingKey; }
            private set { missingKey = value; }
        }

        /// <summary>Sets the <see cref="SerializationInfo" /> with information about the exception.</summary>
        /// <param name="info">The <see cref="SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the source or destination.</param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="info" /> is <see langword="null" />.</exception>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Extra fields are added before the base data is written. Renaming either key breaks
            // deserialization of exceptions already serialized under the old names.
            info.AddValue("MissingKey", MissingKey);
            info.AddValue("MissingTypeName", MissingTypeName);
            base.GetObjectData(info, context);
        }
    }
}
