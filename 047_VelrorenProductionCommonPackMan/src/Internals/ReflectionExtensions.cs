/*
 * Tests whether a type is, or inherits from, a class with a given full name. It walks the BaseType
 * chain and compares names rather than Type objects; interfaces are not checked.
 */
using System;

namespace Velroren.Production.Common.PackMan.Internals
{
	static class ReflectionExtensions
	{
		public static bool ReflectionOnlyDerivesFrom(this Type t, Type baseType)
		{
			string baseTypeName = baseType.FullName;
			return t.ReflectionOnlyDerivesFrom(baseTypeName);
		}

		public static bool ReflectionOnlyDerivesFrom(this Type t, string baseTypeName)
		{
			do
			{
				if (t.FullName == baseTypeName)
					return true;
				t = t.BaseType;
			} while (t != null);

			return false;
		}
	}
}
