/*
 * Holds default and custom values, an IsDefault flag and a read-only Value.
 */
namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public interface IDefaultable<T>
    {  
        bool IsDefault { get; set; }
        T Value { get; }
        T CustomValue { get; set; }
        T DefaultValue { get; set; }
    }
}
