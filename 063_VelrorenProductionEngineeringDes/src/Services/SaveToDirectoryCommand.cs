/*
 * Provider contracts for the view center and for the ViewType of a CLR type. Both return nullable
 * values, so callers must handle a missing result.
 */
namespace Velroren.Production.Engineering.Desktop.Services
{
    using System;
    using ViewType = Velroren.Production.Engineering.Model.StandardDomain.ViewType;
    using NullableWindowPosition = System.Nullable<System.Windows.Point>;

    public interface IViewCenterProvider
    {
        NullableWindowPosition GetViewCenter();
    }

    public interface IViewTypeProvider
    {
        Nullable<ViewType> GetViewType(Type type);
    }
}
