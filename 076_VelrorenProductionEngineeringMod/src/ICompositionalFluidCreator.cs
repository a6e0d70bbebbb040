/*
 * Declares one Create method that takes an exported CompositionalFluid, the current Model and an
 * IStatus, and returns an IStrictOption of IOdtDictionary.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICompositionalFluidCreator
    {
        Velroren.Production.Common.Radix.IStrictOption<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IOdtDictionary> Create(CompositionalFluid expotedFluid, Model currentModel, Velroren.Production.Common.Diagnostics.IStatus status);
    }
}
