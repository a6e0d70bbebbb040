/*
 * Implements IProvideValueTarget for tests by keeping the target object and property passed to the
 * constructor. Both are fixed after construction because their setters are private.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Markup;

namespace Velroren.Production.Ofm.DockLegend.Testing.Support
{
    [ExcludeFromCodeCoverage]
    public class ProvideValueTargetDummy: IProvideValueTarget
    {
        public ProvideValueTargetDummy(object targetObject, object targetProperty)
        {
            TargetObject = targetObject;
            TargetProperty = targetProperty;
        }

        public object TargetObject { get; private set; }

        public object TargetProperty { get; private set; }
    }
}
