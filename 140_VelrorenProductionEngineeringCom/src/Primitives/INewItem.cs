namespace Velroren.Production.Engineering.Common.Primitives
{
    /// <summary>A grid row that the user can add: whether it is a new instance, and the data it stands for.</summary>
    public interface INewItem
    {
        bool IsNewInstance { get; }

        object AssociatedData { get; }
    }
}
