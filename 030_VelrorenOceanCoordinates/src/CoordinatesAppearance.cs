/*
 * Supplies the module's display name, description, URI and icon resource name for
 * IModuleAppearance. The title, company and product are read from attributes on the assembly that
 * contains Module, on every property read.
 */
using System;
using System.Globalization;
using System.Reflection;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Coordinates
{
    internal class CoordinatesAppearance : IModuleAppearance
    {
        public string DisplayName
        {
            get
            {
                // Index 0 is taken without a length check, so an assembly lacking
                // AssemblyTitleAttribute throws IndexOutOfRangeException here.
                object[] attrs = typeof(Module).Assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                AssemblyTitleAttribute title = attrs[0] as AssemblyTitleAttribute;

                return title.Title;
            }
        }

        public string Description
        {
            get
            {
                Assembly assembly = typeof(Module).Assembly;
                AssemblyCompanyAttribute company = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false)[0] as AssemblyCompanyAttribute;
                AssemblyProductAttribute product = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0] as AssemblyProductAttribute;
                AssemblyTitleAttribute title = assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0] as AssemblyTitleAttribute;

                // Joins company, product, title and the assembly version with single spaces. The
                // invariant culture keeps the formatting the same across user locales.
                return String.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}",
                    company.Company,
                    product.Product,
                    title.Title,
                    assembly.GetName().Version);
            }
        }

        public Uri ModuleUri
        {
            // A new Uri is built on each read. It throws UriFormatException if the resource string
            // is not a valid absolute URI.
            get { return new Uri(Resources.UIModuleURI); }
        }

        public string ImageResourceName
        {
            get { return "Velroren.Ocean.Coordinates.OceanServiceAppearance.png"; }
        }
    }
}
