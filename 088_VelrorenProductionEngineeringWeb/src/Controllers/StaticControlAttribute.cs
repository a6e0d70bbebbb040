using System;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// Marks a controller whose responses do not depend on the model (such as the API
    /// documentation): it is served before the model is open.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class StaticControlAttribute : Attribute
    {
    }
}
