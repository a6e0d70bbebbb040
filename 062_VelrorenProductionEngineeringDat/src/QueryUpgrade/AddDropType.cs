/*
 * Lists kinds of add, drop or alter steps on constraints, columns and foreign keys, with None as
 * the default.
 */
namespace Velroren.Production.Engineering.DatabaseProviderSqLite.QueryUpgrade
{
    internal enum AddDropType
    {
        None,
        DropConstraint,
        AddConstraint,
        DropColumn,
        AddColumn,
        AlterColumn,
        DropForeignKey,
        AddForeignKey
    }
}
