/*
 * Adds a settable Error text and a HasError flag to IDataErrorInfo validation.
 */
namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface IErrorNotifyViewModel : System.ComponentModel.IDataErrorInfo
    {
        bool HasError { get; }
        string Error { get; set; }
    }
}
