namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Query
    #region PerforationAnalysisOperationSeabedImplAccessor

    #endregion
    #endregion
}
