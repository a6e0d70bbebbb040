namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache
{
    using global::System;
    using DictionaryCache;

    /// <summary>
    /// Asks the handlers of a data cache for the table of a data model type; a handler that can build it
    /// sets <see cref="DataTable"/>, else the cache builds a plain one.
    /// </summary>
    public class GetDataTableEventArgs : EventArgs
    {
        public GetDataTableEventArgs(IDataModelType dataModelType)
        {
            DataModelType = dataModelType;
        }

        public IDataModelType DataModelType { get; }

        public IDataTable DataTable { get; set; }
    }
}
