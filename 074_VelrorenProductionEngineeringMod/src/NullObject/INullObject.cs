/*
 * Declares hooks a null object answers by member name: getter, setter and method callbacks, plus a
 * dictionary of overrides.
 */
using System;
using System.Collections;

namespace Velroren.Production.Engineering.Model.Infrastructure.NullObject
{
	public interface INullObject
	{
		object GetCallback(string member, Type returnType);
		void SetCallback(string member);
		object MethodCallback(string member, Type returnType);
		void SetOverrides(IDictionary overrides);
	}
}
