// Written for the build: the implementation class that ScalarDataItemSeabedImplAccessor creates is missing. It is
// written in the pattern of the implementations present: values in the root part's column of the
// property's name, references and collections through the association of the property's name.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    public class ScalarDataItemSeabedImpl : UnstructureDataItemSeabedImpl, IImplScalarDataItem
    {
        /// <summary>The stored form of a boolean value: 1 for true, 0 for false.</summary>
        internal static int ConvertToInt32Internal(bool originalValue)
        {
            return originalValue ? 1 : 0;
        }

        internal ScalarDataItemSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal ScalarDataItemSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplScalarDataItem);

        public bool BooleanValue
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "BooleanValue") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "BooleanValue", value ? 1 : 0, false); }
        }

        public double DoubleValue
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "DoubleValue"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "DoubleValue", value, false); }
        }

        public int IntegerValue
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "IntegerValue"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "IntegerValue", value, false); }
        }

        public string ItemValueMeasurement
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "ItemValueMeasurement"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "ItemValueMeasurement", value, false, 0); }
        }

        public global::System.TypeCode ItemValueType
        {
            get { return (global::System.TypeCode)GetInt(GetRootPart(EntityCreateOption.Never), "ItemValueType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "ItemValueType", (int)value, false); }
        }

        public string StringValue
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "StringValue"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "StringValue", value, false, 0); }
        }

        bool IEquatable<IImplUnstructureDataItem>.Equals(IImplUnstructureDataItem other) => Equals((object)other);

        bool IEquatable<IImplScalarDataItem>.Equals(IImplScalarDataItem other) => Equals((object)other);
    }
}
