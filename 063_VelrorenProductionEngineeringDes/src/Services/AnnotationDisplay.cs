/*
 * Holds one annotation as four values for display: a full name, a short name, a value text and
 * whether the user set it. The values are fixed when the object is built and have only private
 * setters, so other code reads them through IAnnotationDisplay but cannot change them afterwards.
 */
using System.Resources;
using System.Windows;
using System.Windows.Controls;

using Microsoft.Practices.Prism.Regions;
using Unity;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Desktop.Services
{
    public class AnnotationDisplay : IAnnotationDisplay
    {
        public string Name { get; private set; }
        public string ShortName { get; private set; }
        public string Value { get; private set; }
        public bool IsUserSpecified { get; private set; }

        /// <summary>
        /// Stores each argument as given, with no checks. The comparer in this namespace reads the
        /// first character of ShortName, so annotations that will be sorted need a non-empty short
        /// name.
        /// </summary>
        public AnnotationDisplay(string name, string shortName, string value, bool isUserSpecified)
        {
            Name = name;
            ShortName = shortName;
            Value = value;
            IsUserSpecified = isUserSpecified;
        }
    }
}
