/*
 * Declares a callback shape that takes one impl accessor and returns nothing.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal
{
	internal delegate void ImplAccessorEventHandler(IImplAccessor accessor);
}
