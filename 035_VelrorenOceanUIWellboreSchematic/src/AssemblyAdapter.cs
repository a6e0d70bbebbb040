using System.Reflection;
using System.IO;
using Microsoft.Win32;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Assembly Adapter Class.
    /// </summary>
    internal class AssemblyAdapter
    {
        /// <summary>
        /// The _assembly.
        /// </summary>
        private readonly Assembly _assembly;

        /// <summary>
        /// Initializes a new instance of the AssemblyAdapter class.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <remarks>This class is used as a convenience to the developer, so that 
        /// assembly attributes can be created with lesser lines of code. Well it is 
        /// almost a sugar coating, but a very very handy one.
        /// </remarks>
        public AssemblyAdapter(Assembly assembly)
        {
            _assembly = assembly;
        }

        /// <summary>
        /// Gets the company string of the assembly defined as a <see cref="AssemblyCompanyAttribute"/> 
        /// in AssemblyInfo.cs 
        /// </summary>
        /// <returns>Company name string</returns>
        public string GetCompany()
        {
            AssemblyCompanyAttribute attribute = GetAttribute<AssemblyCompanyAttribute>();
            return attribute.Company;
        }

        /// <summary>
        /// Gets the product string of this assembly defined as a <see cref="AssemblyProductAttribute"/> 
        /// in AssemblyInfo.cs 
        /// </summary>
        /// <returns>Product name string</returns>
        public string GetProduct()
        {
            AssemblyProductAttribute attribute = GetAttribute<AssemblyProductAttribute>();
            return attribute.Product;
        }

        /// <summary>
        /// Gets the enable automation key value.
        /// </summary>
        /// <returns></returns>
        public static object GetEnableAutomationKeyValue()
        {
            // Looks up EnableAutomation under HKCU\Software\<company>\<product>, using the entry
            // assembly's attributes. It returns null when the key is missing.
            AssemblyAdapter info = new AssemblyAdapter(Assembly.GetEntryAssembly());
            RegistryKey rkey = Registry.CurrentUser.OpenSubKey(Path.Combine("Software", info.GetCompany(), info.GetProduct()));
            if (rkey == null)
                return null;

            return rkey.GetValue("EnableAutomation");
        }

        ///<summary>
        /// Gets a custom attribute of a given type.
        ///</summary>
        ///<typeparam name="T">Custom attribute type.</typeparam>
        ///<returns>custom attribute if found. Returns null if an attribute of a specified type does not exist.</returns>
        private T GetAttribute<T>() where T : System.Attribute
        {
            // Returns null when the attribute is absent, so GetCompany and GetProduct then throw a
            // NullReferenceException.
            return (T)System.Attribute.GetCustomAttribute(_assembly, typeof(T), false);
        }
    }
}
