/*
 * Describes a command of an OFM type: the action to run, an optional large image, and defaults
 * that put it on the ribbon but not in the properties pane, the reverse of a property.
 */
using System;
using System.Drawing;

namespace Velroren.Production.Ofm.Api.PlugIn
{
    public sealed class OfmTypeCommand : OfmTypeMember
    {
        private Image _largeImage;

        public ExecuteAction Execute { get; set; }

        internal OfmTypeCommand(string name, string displayName, ExecuteAction execute, MayBeEnabledDelegate mayBeEnabledDelegate, Type analysisType)
            : base(name, displayName, analysisType, mayBeEnabledDelegate)
        {
            Execute = execute;
            ShowInPropertiesPane = false;
            ShowInRibbon = true;
        }

        public Image LargeImage { get { return _largeImage; } internal set { _largeImage = value; } }
       
    }
}
