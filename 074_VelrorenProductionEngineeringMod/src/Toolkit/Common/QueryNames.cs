namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    // The names that the domain's implementation accessors and query processors read on these base
    // classes: the root part's name (the empty name of the root part map), the id attribute ("Id",
    // as the accessors read ids), and the labels of the root table and entity in the queries they
    // build (a label is only a name within its query).

    public abstract partial class AbstractImplAccessor
    {
        public const string RootTableAlias = "RootTableAlias";
    }

    public abstract partial class AbstractQueryProcessor
    {
        public const string RootPartName = "";
        public const string RootEntityAlias = "RootEntityAlias";
        public const string SingleMainRowsTableAlias = "SingleMainRowsTableAlias";
        public const string IgnoreCaseParameterName = "IgnoreCaseParameterName";
    }

    public abstract partial class AbstractDOGObject
    {
        public const string IdEntityAttribute = "Id";
    }
}
