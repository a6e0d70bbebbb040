/*
 * Contract for an object that a transaction can lock, then commit or abandon.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Transaction
{
    public interface INuTransactionLockable
    {
        bool Lock(INuTransaction transaction);

        void Abandon(INuTransaction transaction);

        void Commit(INuTransaction transaction);
    }
}
