using System.Reflection;
using System.Windows;
using System.Xml.Schema;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    /// <summary>
    /// An BackstageTabDefinition is a ribbon item that is displayed as tab (left side)
    /// </summary>
    [System.Reflection.Obfuscation(ApplyToMembers = false, Exclude = true, Feature = "renaming", StripAfterObfuscation = true)]
    public class BackstageTabDefinition : ElementDefinition
    {
        /// <summary>
        /// A backstage tab has no command, parameter, icons or tooltip. Only its label and view
        /// model are kept.
        /// </summary>
        public BackstageTabDefinition(string label, ViewModel content)
            : base(label, null, null, null, null, null)
        {
            Content = content;
        }

        public ViewModel Content { get; private set; }
    }
}
