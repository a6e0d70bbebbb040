using System;
using System.Collections;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>The network editing service of the desktop: copy, cut, paste and delete of model items.</summary>
    public partial interface IPresentationService
    {
        /// <summary>Pastes copies of the items and returns the new items' ids.</summary>
        DurableId[] CopyAndPaste(PasteArgs pasteArgs);

        /// <summary>Moves the cut items to the paste target.</summary>
        void CutAndPaste(PasteArgs pasteArgs);

        void Delete(DurableId[] itemIds, bool deleteLinkedConnectors = true);

        /// <summary>The presentation of a model item, or null when it has none.</summary>
        IPresentation GetPresentation(DurableId id);

        /// <summary>Creates a network item through the factory; null when none was created.</summary>
        DurableId Create(Network network, ICreateNetworkItem networkItemFactory, bool promptForTemplate = false);

        /// <summary>Creates a well for the selected junction and returns its id, or null.</summary>
        DurableId CreateWellForJunction();

        /// <summary>Replaces the junction by the item the factory creates.</summary>
        void ConvertTo(Junction junction, Func<Network, ModelItem> modelItem);

        bool CanStartConnection(DurableId itemDroid, ModelItemPort itemPort, bool networkCanvas);

        bool CanCompleteConnection(DurableId fromItem, ModelItemPort fromPort, DurableId toItem, ModelItemPort toPort, bool networkCanvas);

        bool Connect(ModelItemType connectionType, DurableId fromId, ModelItemPort fromPort, DurableId toId, ModelItemPort toPort, bool networkCanvas, out DurableId link);

        bool Disconnect(DurableId item1Droid, DurableId item2Droid);

        /// <summary>Joins a nodal point to the model item it was placed on.</summary>
        bool ConnectNodalPoint(DurableId modelItemDroid, DurableId nodalPointDroid);

        /// <summary>Adds a command to the context menus of the given model item types.</summary>
        void RegisterCommand(string name, ICommand command, ImageSource image, string subMenu, ModelItemType[] types, int section = -1);

        /// <summary>Adds a command that makes an item of modelItemType to the context menus of the given types.</summary>
        void RegisterCommand(string name, ICommand command, ImageSource image, string subMenu, ModelItemType[] types, ModelItemType modelItemType);

        /// <summary>Adds a command whose header is asked for each time the menu is shown.</summary>
        void RegisterCommand(Func<string> name, ICommand command, ImageSource image, string subMenu, ModelItemType[] types, int section = -1, ModelItemType modelItemType = ModelItemType.Unknown);

        void UnRegisterCommand(string name, string submenu, ModelItemType type);

        /// <summary>The context menu items for the selected items.</summary>
        ICollection GetCommands(DurableId[] equipmentList, PresentationCommandSpecification commandSpecification);

        void GetGeographicNonClusterWithoutInternalNodesExtent(Network network, out Point minExtent, out Point maxExtent);

        /// <summary>Places the network's items in the schematic view port from their geographic locations inside the given extent.</summary>
        void GeographicToLogical(Network network, double minx, double miny, double maxx, double maxy, LayoutExtent schematicViewPort);

        /// <summary>The latest valid network simulation run; false when there is none.</summary>
        bool GetLatestValidExecution(out TaskExecution taskExecution, out NetworkSimOperation currentOperation);
    }

    /// <summary>Which commands a context menu offers.</summary>
    public class PresentationCommandSpecification
    {
        public static readonly PresentationCommandSpecification Default = new PresentationCommandSpecification();

        public PresentationCommandSpecification()
        {
        }

        /// <summary>A menu for a view that is or is not an array of items taking pasted ones, and that may offer only the commands that run on an item.</summary>
        public PresentationCommandSpecification(bool array, bool runOnly)
        {
            HasPasteContainer = array;
            RunOnly = runOnly;
        }

        /// <summary>True when the menu offers no command that creates an item of another type (as a junction's conversions do).</summary>
        public bool RunOnly { get; set; }

        /// <summary>True when the menu leaves out the find command.</summary>
        public bool ExcludeFind { get; set; }

        public bool AllowEdit { get; set; } = true;

        public bool AllowRename { get; set; } = true;

        /// <summary>True when the menu offers cut, copy and paste.</summary>
        public bool AllowClipboardOptions { get; set; } = true;

        /// <summary>True when the view showing the menu can take pasted items.</summary>
        public bool HasPasteContainer { get; set; } = true;

        /// <summary>True when the menu offers a command that creates an item of the given type (Unknown: creates none).</summary>
        public bool CanAcceptModelItemType(ModelItemType modelItemType)
        {
            return modelItemType == ModelItemType.Unknown || (AllowEdit && !RunOnly);
        }
    }
}
