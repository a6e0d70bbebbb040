/*
 * Reads the company and product names that an assembly declares through its assembly-level
 * attributes.
 */
using System;
using System.Reflection;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal sealed class AssemblyAdapter
    {
        private readonly Assembly _assembly;

        public AssemblyAdapter(Assembly assembly)
		{
			_assembly = assembly;
		}

        public string GetCompany()
        {
            return GetAttribute<AssemblyCompanyAttribute>().Company;
        }

        public string GetProduct()
        {
            var productAttribute = GetAttribute<AssemblyProductAttribute>();
            return productAttribute.Product;
        }

        private T GetAttribute<T>() where T : Attribute
        {
            // Returns null when the assembly lacks the attribute, and GetCompany and GetProduct
            // read the property directly, so both need the attribute present.
            return Attribute.GetCustomAttribute(_assembly, typeof(T), false) as T;
        }
    }
}
