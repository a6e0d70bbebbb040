/*
 * Callback taking a sender, a member name and the expected return type, and returning a value.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.NullObject.Internal
{
  internal delegate object NullObjectCallback(object sender, string memberName, Type returnType);
}
