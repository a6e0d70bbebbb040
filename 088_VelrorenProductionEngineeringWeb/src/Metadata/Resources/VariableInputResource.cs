/*
 * Wraps a string identifier, stored unchecked at construction and settable only inside this class.
 */
namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    public class VariableInputResource
    {
        public VariableInputResource(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }
    }
}
