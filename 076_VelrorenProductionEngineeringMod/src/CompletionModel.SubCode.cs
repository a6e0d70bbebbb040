// Written for the build: CompletionModel implements IParameterKeyFromSubCode and
// IPropertyNameFromSubCode, and each completion model overrides these two; the base answers as the
// overrides do for a sub code they do not know.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public abstract partial class CompletionModel
    {
        public virtual (string, bool) GetPropertyKeyFromSubCode(string subCode)
        {
            return (string.Empty, false);
        }

        public virtual string GetPropertyName(string subCode)
        {
            return null;
        }
    }
}
