/*
 * Wraps one typed value (boolean, double, integer, string, date-time or web API link) behind a
 * common base class, tagged with a DiscriminatedValueTag. Callers build values through the static
 * factories and read them back through the typed accessor that matches IsBoolean, IsDouble and the
 * other flags; the base versions of those accessors throw, so only a subclass for that kind can
 * answer. FromObject converts loosely typed data, such as deserialized JSON, by tag and yields
 * each kind's Empty instance for null or unparsable input. CreatePrimitive parses a string the
 * same way but refuses links, because building a link needs a service.
 */
using System;
using System.Globalization;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Resources.Node.Union;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    public abstract class DiscriminatedValue
    {
        public abstract DiscriminatedValueTag Tag { get; }
        public abstract bool IsSome { get; }
        private const string InvalidAccessMessage = "This is not the value you are looking for.";
        public virtual bool IsBoolean => false;
        public virtual bool IsDouble => false;
        public virtual bool IsInteger => false;
        public virtual bool IsString => false;
        public virtual bool IsDateTime => false;
        public virtual bool IsLink => false;

        /// <summary>
        /// Base accessors throw InvalidOperationException; only a subclass of the matching kind
        /// overrides one, so check the Is flag before reading.
        /// </summary>
        public virtual IStrictOption<bool> BooleanValue => throw new InvalidOperationException(InvalidAccessMessage);

        public virtual IStrictOption<string> StringValue => throw new InvalidOperationException(InvalidAccessMessage);

        public virtual IStrictOption<int> IntegerValue => throw new InvalidOperationException(InvalidAccessMessage);

        public virtual IStrictOption<double> DoubleValue => throw new InvalidOperationException(InvalidAccessMessage);

        public virtual IStrictOption<DateTime> DateTimeValue => throw new InvalidOperationException(InvalidAccessMessage);

        public virtual IStrictOption<IWebApiLink> LinkValue => throw new InvalidOperationException(InvalidAccessMessage);

        public override string ToString()
        {
            // The parameterless form formats with the current UI culture; pass a provider, for
            // example CultureInfo.InvariantCulture, when the text must be culture independent.
            return ToString(CultureInfo.CurrentUICulture);
        }

        public abstract string ToString(IFormatProvider formatProvider);

        public static DiscriminatedValue FromBoolean(bool booleanValue)
        {
            return new BooleanObject(booleanValue);
        }

        public static DiscriminatedValue FromDouble(double doubleValue)
        {
            return new DoubleObject(doubleValue);
        }

        public static DiscriminatedValue FromInteger(int integerValue)
        {
            return new IntegerObject(integerValue);
        }

        public static DiscriminatedValue FromString([NotNull] string stringValue)
        {
            // A null string is rejected here through Preconditions rather than wrapped, so a null
            // text has no StringObject.
            Preconditions.ArgumentNotNull(stringValue, nameof(stringValue));
            return new StringObject(stringValue);
        }

        public static DiscriminatedValue FromDateTime(DateTime dateTimeValue)
        {
            return new DateTimeObject(dateTimeValue);
        }

        /// <summary>
        /// Maps a raw object to a value of the kind named by tag; null input gives that kind's
        /// Empty instance, while a non-link object on the Link tag and any unknown tag give null
        /// instead.
        /// </summary>
        public static DiscriminatedValue FromObject(IPipesimWebService service, DiscriminatedValueTag tag, object obj, IStatus status)
        {
            switch (tag)
            {
                case DiscriminatedValueTag.Boolean:
                    if (obj == null)
                        return BooleanObject.Empty;
                    return new BooleanObject(Convert.ToBoolean(obj));
                case DiscriminatedValueTag.String:
                    if (obj == null)
                        return StringObject.Empty;
                    return new StringObject(Convert.ToString(obj));
                case DiscriminatedValueTag.Double:
                    // Parsing is invariant with NumberStyles.Float, so "3.5" gives 3.5, but "3,5"
                    // fails because thousands separators are not allowed, and the result is
                    // DoubleObject.Empty.
                    if (obj != null && double.TryParse(obj.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var d))
                        return new DoubleObject(d);
                    return DoubleObject.Empty;
                case DiscriminatedValueTag.Integer:
                    // The TryParse only checks that the text is an integer; the stored value then
                    // comes from Convert.ToInt32 on the original object, so an int 42 passes as
                    // "42" and is stored as 42.
                    if (obj != null && int.TryParse(obj.ToString(), out var i))
                        return new IntegerObject(Convert.ToInt32(obj));
                    return IntegerObject.Empty;
                case DiscriminatedValueTag.DateTime:
                    if (obj == null)
                        return DateTimeObject.Empty;
                    // A real DateTime is kept as is; only other objects go through text parsing
                    // with the current culture.
                    if (obj is DateTime dateTime)
                        return new DateTimeObject(dateTime);
                    if (DateTime.TryParse(obj.ToString(), out var d2))
                        return new DateTimeObject(d2);
                    return DateTimeObject.Empty;
                case DiscriminatedValueTag.Link:
                    if (obj == null)
                        return HydraLinkObject.Empty;

                    // A JObject carrying "@id" and "@type" is tried first; any other object
                    // becomes null under the as cast, GetLinkValueForJObject returns null without
                    // signalling, and control falls through to the IWebApiLink cast.
                    var val = GetLinkValueForJObject(service, status, obj as Newtonsoft.Json.Linq.JObject);
                    if (val != null)
                        return val;

                    var wel = obj as IWebApiLink;
                    if (wel == null)
                    {
                        status.SignalError("the object is not IWebApiLink");
                        return null;
                    }
                    var id = wel.Id;
                    var type = wel.Type;
                    // The link's Id is turned back into a relative Uri through its string form,
                    // while its Type is passed through unchanged.
                    var hle = new HydraLinkObject(service, new Uri(id.ToString(), UriKind.Relative), type);
                    return hle;
                default:
                    return null;
            }
        }

        private static DiscriminatedValue GetLinkValueForJObject(IPipesimWebService service, IStatus status, Newtonsoft.Json.Linq.JObject jobject)
        {
            DiscriminatedValue value = null;
            if (jobject == null) return null;
            var id = jobject["@id"];
            var type = jobject["@type"];
            if (id == null || type == null)
            {
                status.SignalError("the JObject does not contain @id or @type");
                return null;
            }
            // The "@type" text is resolved to a metadata type through the service's type store,
            // used as a relative Uri, before the link object is built.
            var metaType = service.Metadata.TypeStore.GetWebApiType(new Uri(type.ToString(), UriKind.Relative));
            value = new HydraLinkObject(service, new Uri(id.ToString(), UriKind.Relative), metaType);
            return value;
        }

        public static DiscriminatedValue FromLink([NotNull] IPipesimWebService service, [NotNull] IWebApiLink linkValue)
        {
            // Both arguments go through Preconditions; the link's Id and Type are passed straight
            // on to the new HydraLinkObject.
            Preconditions.ArgumentNotNull(service, nameof(service));
            Preconditions.ArgumentNotNull(linkValue, "link");
            return new HydraLinkObject(service, linkValue.Id, linkValue.Type);
        }

        /// <summary>
        /// Unlike FromObject, doubles and integers here are parsed with the current culture's
        /// default rules, and text that fails to parse yields the kind's Empty instance, for
        /// example "yes" on the Boolean tag gives BooleanObject.Empty.
        /// </summary>
        public static DiscriminatedValue CreatePrimitive(DiscriminatedValueTag tag, string stringRepresentation)
        {
            switch (tag)
            {
                case DiscriminatedValueTag.Double:
                    if (double.TryParse(stringRepresentation, out double doubleOut))
                        return new DoubleObject(doubleOut);
                    return DoubleObject.Empty;
                case DiscriminatedValueTag.String:
                    return new StringObject(stringRepresentation);
                case DiscriminatedValueTag.Integer:
                    if (int.TryParse(stringRepresentation, out int integerOut))
                        return new IntegerObject(integerOut);
                    return IntegerObject.Empty;
                case DiscriminatedValueTag.Boolean:
                    if (bool.TryParse(stringRepresentation, out bool boolOut))
                        return new BooleanObject(boolOut);
                    return BooleanObject.Empty;
                case DiscriminatedValueTag.DateTime:
                    if (DateTime.TryParse(stringRepresentation, out DateTime dateTimeOut))
                        return new DateTimeObject(dateTimeOut);
                    return DateTimeObject.Empty;
                case DiscriminatedValueTag.Link:
                    // Links cannot be built from text alone because HydraLinkObject needs a
                    // service; use FromLink instead.
                    throw new InvalidOperationException("This is not the factory method you are looking for.");
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
