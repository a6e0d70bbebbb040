/*
 * Replaces one property value on a domain object and reports the result as an
 * IServerResponseBundle that carries an outcome flag and an HTTP status code, while messages go to
 * the supplied IStatus. ReplacePropertyValue checks the object, the property and its metadata, and
 * refuses read-only properties and most null values. It then hands the change either to
 * SetLinkObjectProperties, which resolves a linked object by type and id, or to
 * SetNonLinkedObjectProperties, which converts the value to the property's type before storing it
 * through IWebApiValueAccessService. Exceptions are mapped to status codes instead of escaping,
 * and IsPropertyExistAndValueSame is a separate comparison that changes nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Properties;


namespace Velroren.Production.Engineering.WebApi.Stingray
{
    internal class ObjectPropertyHelper
    {
        /// <summary>
        /// 422 Unprocessable Entity is cast from its number, so the code does not depend on
        /// HttpStatusCode having a named member for it. It marks requests that name a real target
        /// but cannot be applied.
        /// </summary>
        private const HttpStatusCode UnprocessableEntity = (HttpStatusCode)422;

        internal static Func<string, IStatus, IOdtDictionary> DroidResolverFunc;

        /// <summary>
        /// A null object signals an error and returns false, so false alone does not tell a
        /// mismatch from a missing object; only the status does.
        /// </summary>
        public static bool IsPropertyExistAndValueSame(IOdtDictionary domainObject, PropertyValue propertyAndValue, IStatus status)
        {
            if(domainObject != null)
            {
                return IsPropertyInObjectAndValueSame(propertyAndValue, domainObject);
            }

            status.SignalError(Guid.Empty, StringResources.DomainObjectIsNull);
            return false;
        }

        /// <summary>
        /// Failure codes are 422 for a null object, missing metadata, a refused null or a failed
        /// conversion, and 404 when the value access service rejects the property name. An
        /// HttpResponseExceptionWithMessage keeps its own code. A read-only property is left
        /// unchanged but still reported as success.
        /// </summary>
        public static IServerResponseBundle ReplacePropertyValue(IOdtDictionary domainObject, PropertyValue propertyAndValue, IStatus status, IDomainObjectMetadataProvider provider, bool ignorePossibleValuesCheck = false)
        {
            if (domainObject == null)
            {
                status.SignalError("Invalid domain object");
                return new ServerResponseBundle { Outcome = false, StatusCode = UnprocessableEntity };
            }

            // Resolved from ServiceDirectory on every call and used both to validate here and for
            // the writes in SetNonLinkedObjectProperties.
            var valueAccessService = ServiceDirectory.GetService<IWebApiValueAccessService>();
            if (!valueAccessService.IsPropertyValid(domainObject, propertyAndValue.Property))
            {
                status.SignalError(string.Format("Property {0} not found", propertyAndValue.Property));
                return new ServerResponseBundle { Outcome = false, StatusCode = HttpStatusCode.NotFound };
            }

            try
            {
                // An instance is needed only because the two setters are instance methods; the
                // class has no instance fields.
                var helper = new ObjectPropertyHelper();
                var key = propertyAndValue.Property;
                var metadata = provider.GetDomainObject(domainObject.ObjectType);

                if (metadata == null)
                {
                    status.SignalError("cannot find the object in metadata");
                    return new ServerResponseBundle { Outcome = false, StatusCode = UnprocessableEntity };
                }
                var property = valueAccessService.GetMetaProperty(domainObject, metadata, key);
                if (property == null)
                {
                    status.SignalError(string.Format("cannot find the property {0} in metadata", key));
                    return new ServerResponseBundle { Outcome = false, StatusCode = UnprocessableEntity };
                }

                if (property.IsReadOnly)
                {
                    status.SignalWarning(string.Format("Property {0} is read only", key));
                    // Outcome true with SettingReadOnlyProperty set lets a caller tell an ignored
                    // write from a real one while both answer 204.
                    return new ServerResponseBundle { Outcome = true, StatusCode = HttpStatusCode.NoContent, SettingReadOnlyProperty = true };
                }

                // Null is accepted only for links, where it clears the link, and for double
                // properties, where SetNonLinkedObjectProperties turns it into NaN.
                if ((propertyAndValue.ObjectValue == null && !propertyAndValue.IsLink) && property.PropertyType != typeof(double))
                {
                    status.SignalError("For replace operation, the new value can not be null");
                    return new ServerResponseBundle { Outcome = false, StatusCode = UnprocessableEntity };
                }

                return propertyAndValue.IsLink
                    ? helper.SetLinkObjectProperties(domainObject, propertyAndValue, status, provider)
                    : helper.SetNonLinkedObjectProperties(domainObject, property, key, propertyAndValue.ObjectValue, status, ignorePossibleValuesCheck);
            }
            catch (HttpResponseExceptionWithMessage ex)
            {
                // This specific catch has to stay before the general one so that its status code
                // is kept; any other exception becomes 422.
                status.SignalError(string.Format("Exception:{0} ", ex.ErrorMessage));
                return new ServerResponseBundle { Outcome = false, StatusCode = ex.Response.StatusCode };
            }
            catch (Exception ex)
            {
                status.SignalError(string.Format("Exception:{0} ", ex.Message));
                return new ServerResponseBundle { Outcome = false, StatusCode = UnprocessableEntity };
            }
        }

        private static bool IsPropertyInObjectAndValueSame(PropertyValue propertyAndValue, IOdtDictionary domainObject)
        {
            var value = propertyAndValue.ObjectValue;
            // A stored null matches only a null value, and boxed values of different
            // numeric types compare as unequal, for example 1 (int) and 1.0 (double).
            return domainObject.Any(e => e.Key == propertyAndValue.Property) && object.Equals(domainObject[propertyAndValue.Property], value);
        }

        /// <summary>
        /// A null value removes the link. Otherwise the value is read as a JObject link and its
        /// type and id are resolved through the provider. The resolved object is stored under the
        /// property; a bad link gives 404 and an unresolved id gives 422.
        /// </summary>
        private IServerResponseBundle SetLinkObjectProperties(IOdtDictionary domainObject, PropertyValue propertyAndValue, IStatus status, IDomainObjectMetadataProvider provider)
        {
            if (propertyAndValue.ObjectValue == null)
            {
                domainObject[propertyAndValue.Property] = null;
                return new ServerResponseBundle { Outcome = true, StatusCode = HttpStatusCode.NoContent };
            }

            var idTypePair = Utility.ExtractTypeAndIdFromLink(status, propertyAndValue.ObjectValue as JObject);
            if (idTypePair.IsFailed)
            {
                status.SignalError("Invalid type or id");
                return new ServerResponseBundle { Outcome = false, StatusCode = HttpStatusCode.NotFound };
            }

            var linkedObject = provider.GetModelDomainObject(idTypePair.Value.Type, idTypePair.Value.Id);

            if (linkedObject.IsNone)
            {
                status.SignalError(string.Format("Could not resolve id:{0} ", idTypePair.Value.Id));
                return new ServerResponseBundle { Outcome = false, StatusCode = UnprocessableEntity };
            }

            IOdtDictionary odtDictionary = linkedObject.Value;
            // Two property-specific side effects run before the link is stored. Linking a
            // WellString through "WellString" sets "Network" to null, and setting "BoundaryNode"
            // on a RateConstraintItem also writes a ConstraintName generated from the linked item
            // when that item is a NamedItem.
            if (odtDictionary is WellString && propertyAndValue.Property == "WellString")
            {
                ((IDictionary<string, object>)domainObject)["Network"] = null;
            }
            else if (domainObject is RateConstraintItem && propertyAndValue.Property == "BoundaryNode")
            {
                var namedItem = odtDictionary as NamedItem;
                if (namedItem != null)
                {
                    var constraintName = BranchLineWriter.GenerateUniqueId(namedItem, namedItem);
                    ((IDictionary<string, object>)domainObject)["ConstraintName"] = constraintName;
                }
            }
            ((IDictionary<string, object>)domainObject)[propertyAndValue.Property] = odtDictionary;

            return new ServerResponseBundle { Outcome = true, StatusCode = HttpStatusCode.NoContent };
        }

        /// <summary>
        /// Converts by property kind: enums from member names, properties with a possible-values
        /// list from strings in that list, and doubles, ints, bools and DateTimes by the rules
        /// below. Values of any other type are stored as given, and success answers 204.
        /// </summary>
        public IServerResponseBundle SetNonLinkedObjectProperties(IOdtDictionary domainObject, DomainObjectMetadataProperty property, string key, 
                            object value, IStatus status, bool ignorePossibleValuesCheck = false)
        {
            var valueAccessService = ServiceDirectory.GetService<IWebApiValueAccessService>();
           
            if (property.IsEnum)
            {
                // The enum type comes from the property's current value, so that value must be
                // non-null. The incoming value must be a string equal to a member name, compared
                // case-sensitively, so "Open" passes where "open" does not.
                var type = domainObject[key].GetType();
                var check = value as string;
                if (check == null)
                {
                    status.SignalError(string.Format("Exception: Wrong type specified{0} ", value));
                    return new ServerResponseBundle { Outcome = false, StatusCode = UnprocessableEntity };
                }
                var values = Enum.GetValues(type);
                var any = values.Cast<object>().Any(v => v.ToString() == check);
                if (!any)
                {
                    status.SignalError(string.Format("Exception: Wrong type specified{0} ", value));
                    return new ServerResponseBundle { Outcome = false, StatusCode = UnprocessableEntity };
                }
                value = Enum.Parse(type, check);
                // This write and the one in the possible-values branch are not inside a try, so
                // their exceptions reach the caller's catch.
                valueAccessService.SetValue(domainObject, key, value);
            }
            else if(PossibleValuesHelper.ContainsKey(property.GetPropertyId()))
            {
                // A value missing from the list is refused unless ignorePossibleValuesCheck is
                // true. Because of the as-cast, a non-string value stores null when the check is
                // ignored.
                var availablePossiblevalues = PossibleValuesHelper.GetAt(property.GetPropertyId());
                if (!availablePossiblevalues.Contains(value as string) && !ignorePossibleValuesCheck)
                {
                    status.SignalError(string.Format("Exception: Wrong type specified{0} ", value));
                    return new ServerResponseBundle { Outcome = false, StatusCode = UnprocessableEntity };
                }
                valueAccessService.SetValue(domainObject, key, value as string);
            }
            else
            {
                if (property.PropertyType == typeof(double))
                {
                    try
                    {
                        if (value == null)
                        {
                            value = double.NaN;
                        }
                        else if (value.ToString() == "∞")
                        {
                            value = double.PositiveInfinity;
                        }
                        else
                        {
                            value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                        }
                    }
                    catch (Exception e)
                    {
                        status.SignalError(e.Message);
                        return new ServerResponseBundle { Outcome = false, StatusCode = UnprocessableEntity };
                    }
                }
                else if (property.PropertyType == typeof(int))
                {
                    // Convert.ToInt32 rounds a double to the nearest even integer, so 2.5 becomes
                    // 2 and 3.5 becomes 4. This call is outside any try, so a string such as "abc"
                    // throws out of this method.
                    value = Convert.ToInt32(value);
                }
                else if(property.PropertyType == typeof(bool))
                {
                    // Booleans are not converted: only an actual bool passes, so the string "true"
                    // is refused with 422.
                    if(value.GetType() != typeof(bool))
                    {
                        status.SignalError(string.Format("Exception: Wrong type specified{0} , Expected a boolean value", value));
                        return new ServerResponseBundle { Outcome = false, StatusCode = UnprocessableEntity };
                    }
                }
                else if (property.PropertyType == typeof(DateTime))
                {
                    try
                    {
                        var s = value as string;
                        if (s != null)
                        {
                            // Parsing with RoundtripKind means a string ending in "Z" gives a UTC
                            // value and a string with no zone gives an unspecified kind. A value
                            // that is already a DateTime passes unchanged, and any other type
                            // gives 422.
                            value = DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                        }
                        else if (value.GetType() != typeof(System.DateTime))
                        {
                            status.SignalError(string.Format("Exception: Wrong type specified{0} , Expected a DateTime value", value));
                            return new ServerResponseBundle { Outcome = false, StatusCode = UnprocessableEntity };
                        }
                    }
                    catch (Exception e)
                    {
                        status.SignalError(string.Format("Exception: Invalid DateTime format {0} - {1}", value, e.Message));
                        return new ServerResponseBundle { Outcome = false, StatusCode = UnprocessableEntity };
                    }
                }
              
                // The write can still fail inside the value access service; those errors are
                // mapped as in ReplacePropertyValue.
                try
                {
                    valueAccessService.SetValue(domainObject, key, value);
                }
                catch (HttpResponseExceptionWithMessage ex)
                {
                    status.SignalError(string.Format("Exception:{0} ", ex.ErrorMessage));
                    return new ServerResponseBundle { Outcome = false, StatusCode = ex.Response.StatusCode };
                }
                catch (Exception ex)
                {
                    status.SignalError(ex.Message);
                    return new ServerResponseBundle { Outcome = false, StatusCode = UnprocessableEntity };
                }
            }
            return new ServerResponseBundle { Outcome = true, StatusCode = HttpStatusCode.NoContent };
        }
    }
}
