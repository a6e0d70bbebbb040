/*
 * Lets a junction hold a SimpleSource and a TreatAsSource flag, set independently.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IJunction
    {
        Source SimpleSource { get; set; }

        bool TreatAsSource { get; set; }
    }
}
