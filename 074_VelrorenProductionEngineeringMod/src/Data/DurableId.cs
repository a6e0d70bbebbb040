namespace Velroren.Production.Engineering.Model.Infrastructure.Data
{
    using global::System;
    using global::System.Text;
    using Hosting;
    using Toolkit.Common;

    /// <summary>
    /// The durable identity of an object: the id of the data source that holds it and its instance id
    /// inside that source (an <see cref="ObjectId"/> text such as "Type=Well&amp;Id=7").
    /// The text form is "source/instance", with the source escaped; <see cref="TryParse"/> reads it back.
    /// </summary>
    [Serializable]
    public sealed class DurableId : IEquatable<DurableId>
    {
        private const char Separator = '/';

        public static readonly DurableId Empty = new DurableId(string.Empty, string.Empty);

        public DurableId(string source, string instance)
        {
            Source = source ?? string.Empty;
            Instance = instance ?? string.Empty;
        }

        /// <summary>Reads the text form written by <see cref="ToString"/>.</summary>
        public DurableId(string droid)
        {
            if (droid == null)
            {
                throw new ArgumentNullException("droid");
            }

            int split = droid.IndexOf(Separator);
            if (split < 0)
            {
                throw new FormatException(droid);
            }

            Source = Unescape(droid.Substring(0, split));
            Instance = droid.Substring(split + 1);
        }

        public string Source { get; }

        public string Instance { get; }

        public bool IsEmpty
        {
            get { return Source.Length == 0 && Instance.Length == 0; }
        }

        /// <summary>The type name held in the instance id, or null when it has none.</summary>
        public string TypeName
        {
            get { return ObjectId.TypeNameOf(this); }
        }

        /// <summary>Parses the text form; gives <see cref="Empty"/> for text that is not a durable id.</summary>
        public static DurableId TryParse(string droid)
        {
            if (string.IsNullOrEmpty(droid) || droid.IndexOf(Separator) < 0)
            {
                return Empty;
            }

            return new DurableId(droid);
        }

        /// <summary>Undoes the %XX escaping of a name or value of an id.</summary>
        public static string Unescape(string input)
        {
            return Zeeland.Internal.Util.Unescape(input);
        }

        public T Resolve<T>() where T : class, IDomainObject
        {
            return FacadeAccessor.Resolve<T>(this);
        }

        /// <summary>Resolves the object, or gives null when it is not a <typeparamref name="T"/>.</summary>
        public T TryResolveAs<T>() where T : class
        {
            return FacadeAccessor.Resolve(this, typeof(T)) as T;
        }

        public bool Equals(DurableId other)
        {
            return !ReferenceEquals(other, null)
                && string.Equals(Source, other.Source, StringComparison.Ordinal)
                && string.Equals(Instance, other.Instance, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DurableId);
        }

        public override int GetHashCode()
        {
            return Source.GetHashCode() ^ Instance.GetHashCode();
        }

        public static bool operator ==(DurableId left, DurableId right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(DurableId left, DurableId right)
        {
            return !(left == right);
        }

        public override string ToString()
        {
            return Uri.EscapeDataString(Source) + Separator + Instance;
        }
    }
}
