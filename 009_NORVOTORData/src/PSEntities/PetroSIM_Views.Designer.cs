using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace NORVOTOR.Data.PSEntities
{
    /// <summary>
    /// A user-defined report view: its rows are PetroSIM_ViewData, its settings PetroSIM_ViewAttribute.
    /// SortKey picks how the view's report is grouped (see DataViewReport.GetReportTable).
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_Views")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class PetroSIM_Views : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 ViewID
        {
            get { return _ViewID; }
            set
            {
                if (_ViewID != value)
                {
                    ReportPropertyChanging("ViewID");
                    _ViewID = StructuralObject.SetValidValue(value, "ViewID");
                    ReportPropertyChanged("ViewID");
                }
            }
        }
        private global::System.Int64 _ViewID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ViewName
        {
            get { return _ViewName; }
            set
            {
                ReportPropertyChanging("ViewName");
                _ViewName = StructuralObject.SetValidValue(value, true, "ViewName");
                ReportPropertyChanged("ViewName");
            }
        }
        private global::System.String _ViewName;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ViewDescription
        {
            get { return _ViewDescription; }
            set
            {
                ReportPropertyChanging("ViewDescription");
                _ViewDescription = StructuralObject.SetValidValue(value, true, "ViewDescription");
                ReportPropertyChanged("ViewDescription");
            }
        }
        private global::System.String _ViewDescription;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> SortKey
        {
            get { return _SortKey; }
            set
            {
                ReportPropertyChanging("SortKey");
                _SortKey = StructuralObject.SetValidValue(value, "SortKey");
                ReportPropertyChanged("SortKey");
            }
        }
        private Nullable<global::System.Int32> _SortKey;
    }

    /// <summary>
    /// A filter row of a report view. Nothing reads its columns beyond its key.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_ViewFilters")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class PetroSIM_ViewFilters : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 ViewID
        {
            get { return _ViewID; }
            set
            {
                if (_ViewID != value)
                {
                    ReportPropertyChanging("ViewID");
                    _ViewID = StructuralObject.SetValidValue(value, "ViewID");
                    ReportPropertyChanged("ViewID");
                }
            }
        }
        private global::System.Int64 _ViewID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 RowNumber
        {
            get { return _RowNumber; }
            set
            {
                if (_RowNumber != value)
                {
                    ReportPropertyChanging("RowNumber");
                    _RowNumber = StructuralObject.SetValidValue(value, "RowNumber");
                    ReportPropertyChanged("RowNumber");
                }
            }
        }
        private global::System.Int64 _RowNumber;
    }

    /// <summary>
    /// A named setting of one row of a report view (PetroSIM_ViewData), as PetroSIM_ViewAttribute
    /// is of the whole view. Nothing reads its columns beyond its key.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_ViewDataAttribute")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class PetroSIM_ViewDataAttribute : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 ViewID
        {
            get { return _ViewID; }
            set
            {
                if (_ViewID != value)
                {
                    ReportPropertyChanging("ViewID");
                    _ViewID = StructuralObject.SetValidValue(value, "ViewID");
                    ReportPropertyChanged("ViewID");
                }
            }
        }
        private global::System.Int64 _ViewID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 RowNumber
        {
            get { return _RowNumber; }
            set
            {
                if (_RowNumber != value)
                {
                    ReportPropertyChanging("RowNumber");
                    _RowNumber = StructuralObject.SetValidValue(value, "RowNumber");
                    ReportPropertyChanged("RowNumber");
                }
            }
        }
        private global::System.Int64 _RowNumber;

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Attribute
        {
            get { return _Attribute; }
            set
            {
                if (_Attribute != value)
                {
                    ReportPropertyChanging("Attribute");
                    _Attribute = StructuralObject.SetValidValue(value, false, "Attribute");
                    ReportPropertyChanged("Attribute");
                }
            }
        }
        private global::System.String _Attribute;
    }
}
