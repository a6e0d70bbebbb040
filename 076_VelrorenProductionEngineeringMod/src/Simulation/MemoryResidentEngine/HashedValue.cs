namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    /// <summary>
    /// A value kept only as its hash (HashedString), so that two large values can be compared
    /// cheaply; two hashed values are equal when their hashes are.
    /// </summary>
    internal abstract class HashedValue
    {
    }
}
