namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using JetBrains.Annotations;
    
    /// <summary>
    /// Represents data that is shared across different operations run in Studio.
    /// Implemented by operations that store shared runtime data from Pipesim runs
    /// that persists outside the lifetime of Studio documents and their
    /// associated UP1 databases, such as record files.
    /// </summary>
    public interface IOperationContext
    {
        #region Methods
        /// <summary>
        /// May return null when there is no shared data to report.
        /// </summary>
        [CanBeNull()]
        OperationContextInfo GetOperationContextInfo();
        
        /// <summary>
        /// Removes shared runtime data that outlives the document, such as record files.
        /// </summary>
        void DeleteOperationContextData(OperationContextInfo info);
        #endregion
    }
}
