/*
 * Lists the states a connection builder reports through its Mode property.
 */
namespace Velroren.Production.Common.Visualization.Integration
{
    public enum BuilderMode
    {
        Uninitialized,
        Started,
        Complete,
        Disposed,
    }
}
