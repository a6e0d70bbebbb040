/*
 * Two internal seams for symmetric cryptography: one creates a SymmetricAlgorithm, the other
 * supplies a key and, for a given algorithm, an IV.
 */
using System.Security.Cryptography;

namespace Velroren.Production.Engineering.Catalogs.VPC
{
    internal interface ISymmetricAlgorithmProvider
    {
        SymmetricAlgorithm Create();
    }

    internal interface IParameterProvider
    {
        byte[] GetKey();
        byte[] GetIV(SymmetricAlgorithm symmetricAlgorithm);
    }
}
