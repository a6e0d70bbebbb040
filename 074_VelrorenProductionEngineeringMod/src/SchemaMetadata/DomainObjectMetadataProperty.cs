/*
 * Holds one property of a domain object: its name, its identifiers, its link or enum details, and
 * a logical type paired with a CLR type. Setting Type also sets PropertyType through a
 * per-instance map, unless IsEnum is already true. Type names from metadata reach Type through
 * StringToTypeMap.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata
{
    public class DomainObjectMetadataProperty
    {
        public const string StingrayProperty = "stingray:";

        public const string IntegerType = "System.Integer";
        public const string Integer32Type = "System.Int32";
        public const string StringType = "System.String";
        public const string DoubleType = "System.Double";
        public const string BooleanType = "System.Boolean";
        public const string DateTimeType = "System.DateTime";
        public const string LinkType = "link";
        public const string SpecialType = "ClassType";

        private DomainObjectPropertyType _type;
        /// <summary>
        /// Link has no entry, so assigning LinkType leaves PropertyType unchanged.
        /// </summary>
        private readonly ImmutableDictionary<DomainObjectPropertyType, Type> _typeMap = new Dictionary<DomainObjectPropertyType, Type>
        {
            { DomainObjectPropertyType.StringType, typeof(string) },
            { DomainObjectPropertyType.DoubleType, typeof(double) },
            { DomainObjectPropertyType.IntegerType, typeof(int) },
            { DomainObjectPropertyType.BooleanType, typeof(bool) },
            { DomainObjectPropertyType.DateTimeType, typeof(DateTime) }
        }.ToImmutableDictionary();

        /// <summary>
        /// Starts as string. Enums and link types keep this value unless PropertyType is set
        /// directly.
        /// </summary>
        private Type _propertyType = typeof(string);

        public DomainObjectMetadataProperty()
        {
            this.EnumType = string.Empty;
            this.ParentName = string.Empty;
        }

        public string Name
        {
            get;
            set;
        }

        public string ApiId
        {
            get;
            set;
        }

        /// <summary>
        /// Reads the suffix from ApiId. For example, "Pump.Rate_2017.1" gives "_2017.1", while an
        /// ApiId with no underscore gives the default Version.
        /// </summary>
        public string AppVersion
        {
            get
            {
                return DomainObjectMetadata.GetAppVersion(ApiId);
            }
        }

        public bool IsDeprecated
        {
            get;
            set;
        }

        public string EnumType
        {
            get;
            set;
        }

        public bool IsEnum
        {
            get;
            set;
        }

        public string Measurement
        {
            get;
            set;
        }

        public string Target
        {
            get;
            set;
        }

        public string ParentName
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public bool IsReadOnly
        {
            get;
            set;
        }

        public string CustomType
        {
            get;
            set;
        }

        public bool IsParentLink
        {
            get;
            set;
        }
        public string ParentLink
        {
            get;
            set;
        }

        public DomainObjectPropertyType Type
        {
            get { return _type; }
            // The mapping runs before the stored value changes. IsEnum must therefore be set
            // before Type, because setting it later does not reset PropertyType.
            set { SetPropertyType(value);
                _type = value;
            }
        }

        #region TypeSetup

        /// <summary>
        /// "System.Integer" and "System.Int32" both map to IntegerType.
        /// </summary>
        public static readonly ImmutableDictionary<string, DomainObjectPropertyType> StringToTypeMap = new Dictionary<string, DomainObjectPropertyType>
        {
            { StringType, DomainObjectPropertyType.StringType },
            { DoubleType, DomainObjectPropertyType.DoubleType },
            { IntegerType, DomainObjectPropertyType.IntegerType },
            { BooleanType, DomainObjectPropertyType.BooleanType },
            { DateTimeType, DomainObjectPropertyType.DateTimeType },
            { Integer32Type, DomainObjectPropertyType.IntegerType }
        }.ToImmutableDictionary();

        /// <summary>
        /// Throws KeyNotFoundException for a label that is not in the map.
        /// DomainObjectMetadata.IsTypeSupported is the check used before this call.
        /// </summary>
        public static DomainObjectPropertyType TypeOf(string typeLabel)
        {
           return StringToTypeMap[typeLabel];
        }

        private void SetPropertyType(DomainObjectPropertyType value)
        {
            if (IsEnum)
            {
                return;
            }

            if (_typeMap.ContainsKey(value))
            {
                this.PropertyType = _typeMap[value];
            }
        }

        public Type PropertyType
        {
            get
            {
                return _propertyType;
            }

            set
            {
                _propertyType = value;
            }

        }

        /// <summary>
        /// Prefixes ApiId with "stingray:". For example, "Pump.Rate_2017.1" gives
        /// "stingray:Pump.Rate_2017.1".
        /// </summary>
        public string GetPropertyId()
        {
            return StingrayProperty + ApiId;
        }

        #endregion
    }
}
