/*
 * Throws a new exception of type T when the text contains "error" in any letter case, storing the
 * configured message under the "Message" key of the exception's Data.
 */
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management;
using System;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    internal class ThrowIfFilter<T> : IFilter where T:Exception
    {
        private readonly string _exceptionMessage;

        public ThrowIfFilter(string exceptionMessage)
        {
            _exceptionMessage = exceptionMessage;
        }
    
        public void Apply(string text)
        {
            if (!text.ToLower().Contains("error"))
                return;

            // T needs a public parameterless constructor, and the exception's own Message keeps
            // that type's default text.
            var errorMessage = Activator.CreateInstance<T>();

            errorMessage.Data.Add("Message", _exceptionMessage);
            
            throw errorMessage;
        }
    }
}
