/*
 * Lists kinds of SQL commands, where None, being zero, is the default.
 */
namespace Velroren.Production.Engineering.DatabaseProviderSqLite.QueryUpgrade
{
    internal enum CommandType
    {
        None,
        Create,
        Update,
        Insert,
        Alter,
        Drop,
        Delete
    }
}
