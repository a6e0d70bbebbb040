/*
 * Exposes a read-only PropertyType for objects tied to one property type.
 */
namespace NORVOTOR.Data.Display
{
    public interface IPropertyTypeProvider
    {
        PropertyType PropertyType { get; }
    }
}
