// The guard helpers stand in 074 (src/System/ArgumentValidation.cs), which this project compiles
// in as a linked file; this class hands the Ocean libraries' calls on to them.
global using ResourceStrings = Velroren.Ocean.Core.Resources;
using SharedArgumentValidation = Velroren.Production.Engineering.Model.Infrastructure.System.ArgumentValidation;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Argument checks that throw the standard argument exceptions.
    /// </summary>
    public static class ArgumentValidation
    {
        public static void CheckForNullReference(object variable, string variableName)
        {
            SharedArgumentValidation.CheckForNullReference(variable, variableName);
        }

        public static void CheckForEmptyString(string variable, string variableName)
        {
            SharedArgumentValidation.CheckForEmptyString(variable, variableName);
        }

        public static void CheckForValidPublicKeyTokenString(string publicKeyToken, string name)
        {
            SharedArgumentValidation.CheckForValidPublicKeyTokenString(publicKeyToken, name);
        }
    }
}
