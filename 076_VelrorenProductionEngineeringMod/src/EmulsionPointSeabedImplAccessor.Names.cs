namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The table alias under which EmulsionPointSeabedImplAccessor's query processor names the
    /// emulsion point table. (The generic IAbstractEntityImplAccessor of the toolkit is another type.)
    /// </summary>
    internal interface IAbstractEntityImplAccessor
    {
        const string ErdmsEmulsionPointTableName = "EmulsionPoint";
    }
}
