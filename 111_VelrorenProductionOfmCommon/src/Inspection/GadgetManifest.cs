// Written for this build: the first commit uses this class of the Ofm common inspector but no part
// holds it. Only the members that its callers use.
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Common.Inspection
{
    /// <summary>
    /// Registers one inspector panel (gadget) with the spector service: its id and title, which
    /// picks it applies to, how to create its view model and its view, and the group it is shown
    /// under.
    /// </summary>
    public class GadgetManifest
    {
        public GadgetManifest(string id, string name, Func<PickInfo, bool> isApplicable, Func<IGadget> createGadget,
            Func<Control> createView, string groupName, ImageSource image = null)
        {
            Image = image;
            Id = id;
            Name = name;
            IsApplicable = isApplicable;
            CreateGadget = createGadget;
            CreateView = createView;
            GroupName = groupName;
        }

        /// <summary>The same, with the argument names the decline curve analysis gives them.</summary>
        public GadgetManifest(string GadgetName, string DisplayName, Func<PickInfo, bool> IsApplicableFn, Func<IGadget> CreateGadget,
            Func<Control> CreateView, string InspectorDisplayName)
            : this(GadgetName, DisplayName, IsApplicableFn, CreateGadget, CreateView, InspectorDisplayName, null)
        {
        }

        public string Id { get; }

        public string Name { get; }

        public Func<PickInfo, bool> IsApplicable { get; }

        public Func<IGadget> CreateGadget { get; }

        public Func<Control> CreateView { get; }

        public string GroupName { get; }

        /// <summary>The image shown beside the panel's name; null for none.</summary>
        public ImageSource Image { get; }
    }
}
