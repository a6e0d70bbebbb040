using System;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Represents base identifier of Realization.
    /// </summary>
    [Serializable()]
    public sealed class Droid : IEquatable<Droid>
    {
        /// <summary>
        /// Empty is an ordinary value built from these parts, not a null marker. IsEmpty compares
        /// by value, so a droid parsed from "://empty/empty" is also empty.
        /// </summary>
        const string emptySource = "empty";
        const string emptyInstance = "empty";
        private readonly string id;

        /// <summary>
        /// This is not serialized, so a deserialized droid starts at 0 and recomputes its hash on
        /// first use.
        /// </summary>
        [NonSerialized]
        private int cachedHashCode;
        private readonly string source;
        const string begin = "://";
        private int hashCode;
        const string split = "/";
        private static readonly Droid empty = new Droid(emptySource, emptyInstance);

        /// <summary>
        /// Initializes a new instance of the <see cref="Droid"/> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="id">The id.</param>
        public Droid(string source, string id)
        {
            this.source = source;
            this.id = id;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Droid"/> class.
        /// </summary>
        /// <param name="droid">The droid.</param>
        /// <remarks>
        /// Initializes a new instance of the <see cref="Droid"/> class.
        /// </remarks>
        public Droid(string droid)
        {
            ArgumentValidation.CheckForNullReference(droid, "droid");
            // An empty string is a format error, while null goes to the argument check above.
            AssertFormat(droid.Length != 0);

            // The marker is searched anywhere in the text, so anything before "://" is ignored.
            int begin = droid.IndexOf(Droid.begin, 0, StringComparison.Ordinal);
            AssertFormat(begin >= 0);

            begin += Droid.begin.Length;
            int delim = droid.IndexOf(Droid.split, begin, StringComparison.Ordinal);
            AssertFormat(delim >= 0);

            delim += Droid.split.Length;
            AssertFormat(delim > begin);

            // For example, "://src/42" gives begin 0, then 3, and delim 6, then 7. The source is
            // Substring(3, 7 - 3 - 1) = "src" and the instance is "42".
            this.source = Unescape(droid.Substring(begin, delim - begin - Droid.split.Length));

            // Everything after the first '/' past the marker is the instance, so it may contain
            // further '/'. Here it may also be empty, unlike in TryParse.
            this.id = droid.Substring(delim);
        }

        /// <summary>
        /// Gets a Droid object with unknown default value for all properties.
        /// </summary>
        public static Droid Empty
        {
            get { return empty; }
        }

        /// <summary>
        /// Gets a bare realization part.
        /// </summary>
        /// <value>The realization.</value>
        public string Instance
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Returns true if this instance is empty (relative to <see cref="Droid.Empty"/>).
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return Equals(Empty);
            }
        }

        /// <summary>
        /// Gets the namespace of this instance droid.
        /// </summary>
        /// <value>The droid.</value>
        public string Source
        {
            get
            {
                return source;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Any object that is not a Droid, including null, becomes null here and compares
            // unequal.
            Droid droid = obj as Droid;
            return this.Equals(droid);
        }

        /// <summary>
        /// Escapes the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        public static string Escape(string input)
        {
            return Core.Internal.Util.Escape(input);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // Zero means not yet computed, so a string that hashes to zero is recomputed on every
            // call. The hash comes from ToString, so equal source and instance give equal hashes.
            if (0 == cachedHashCode)
            {
                this.cachedHashCode = ToString().GetHashCode();
            }
            return cachedHashCode;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Only the source is escaped, and both parsers unescape only the text between the
            // marker and the first '/' after it.
            return Droid.begin + Escape(this.source) + Droid.split + this.id;
        }

        /// <summary>
        /// Unescapes the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        public static string Unescape(string input)
        {
            return Core.Internal.Util.Unescape(input);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(Droid left, Droid right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(Droid left, Droid right)
        {
            // The casts to object keep these null checks from calling this operator recursively.
            // Two nulls are equal; one null against a droid is not.
            if ((object)left != null && (object)right != null)
            {
                return left.source == right.source && left.id == right.id;
            }
            else if ((object)right == null && (object)left == null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tries the parse.
        /// </summary>
        /// <param name="droid">The droid.</param>
        public static Droid TryParse(string droid)
        {
            // This never throws for malformed text; every rejected input yields Empty.
            if (string.IsNullOrEmpty(droid))
            {
                return Empty;
            }

            int begin = droid.IndexOf(Droid.begin, 0, StringComparison.Ordinal);
            if (begin < 0)
            {
                return Empty;
            }

            begin += Droid.begin.Length;
            int delim = droid.IndexOf(Droid.split, begin, StringComparison.Ordinal);
            // A delim equal to begin means a '/' directly after the marker, that is, an empty
            // source.
            if (delim <= begin)
            {
                return Empty;
            }

            delim += Droid.split.Length;

            // This rejects text that ends right after the separator, which would be an empty
            // instance.
            if (delim >= droid.Length)
            {
                return Empty;
            }

            string source = Unescape(droid.Substring(begin, delim - begin - Droid.split.Length));
            string instance = droid.Substring(delim);

            // This also rejects a source that unescapes to an empty string.
            if (!string.IsNullOrEmpty(source) && !string.IsNullOrEmpty(instance))
            {
                return new Droid(source, instance);
            }

            return Empty;
        }

        private static void AssertFormat(bool assertion)
        {
            if (!assertion)
            {
                throw new DroidFormatException(Resources.ExceptionNotAProperlyFormattedDroid);
            }
        }

        #region IEquatable<Droid> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(Droid other)
        {
            if ((object)other == null)
            {
                return false;
            }
            return this.source == other.source && this.id == other.id;
        }

        #endregion

    }

    /// <summary>
    /// Thrown when creating a Droid.
    /// </summary>
    [Serializable]
    public sealed class DroidFormatException : System.Exception
    {

        /// <summary>
        /// The exception needs this constructor to be rebuilt during deserialization; it can be
        /// private because the class is sealed.
        /// </summary>
        private DroidFormatException(System.Runtime.Serialization.SerializationInfo i, System.Runtime.Serialization.StreamingContext c) : base(i, c) { }

        /// <summary>Initializes a new instance of the DroidFormatException class.</summary>		
        public DroidFormatException(System.String message, System.Exception inner): base(message, inner) { }

        /// <summary>
        /// Initializes a new instance of the DroidFormatException class.
        /// </summary>
        public DroidFormatException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the DroidFormatException class.
        /// </summary>
        /// <param name="message"></param>
        public DroidFormatException(string message)
            : base(message)
        {
        }
    }
}
