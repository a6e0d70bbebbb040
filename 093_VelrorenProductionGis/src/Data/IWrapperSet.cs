using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
    /// <summary>
    /// Defines the interface for large internal custom recordset
    /// </summary>
    internal interface IWrapperSet : ICustomRecordSet, IExtent, IShape
    {
        /// <summary>
        /// Callbacks for drawing records one by one and for walking the set by record id.
        /// </summary>
        RendererDrawCallBack RendererDrawCallBack
        {
            set;
            get;
        }

        NextRecordCallBack NextRecordCallBack
        {
            set;
            get;
        }
    }
}
