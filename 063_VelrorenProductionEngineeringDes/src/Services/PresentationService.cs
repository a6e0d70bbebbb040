/*
 * Turns presentation-level requests into model items and hands back their DurableId rather than
 * the item itself. Most creation calls go to the model item service, and the wrapper returns null
 * whenever that service returns no item. Creating a well from a template or without one happens
 * inside a data transaction that is committed before the id is returned. Importing a well gets the
 * import and view services from ServiceDirectory, checks whether a well head view is open,
 * initializes from the path and then imports synchronously.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Commands;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services
{
    internal partial class PresentationService : IPresentationService
    {
        #region Class Methods

        private readonly IPresentationModelItemService presentationModelItemService;

        private readonly IPresentationConnectionService presentationConnectionService;

        private readonly IPresentationLayoutService presentationLayoutService;

        private readonly List<PresentationCommand> commandDescriptors = new List<PresentationCommand>();

        /// <summary>
        /// Convenience constructor that supplies a new PresentationModelItemService as the item
        /// service.
        /// </summary>
        public PresentationService(IPresentationConnectionService presentationConnectionService)
            : this(presentationConnectionService, new PresentationModelItemService())
        {
        }

        /// <summary>
        /// The layout service is always built here and cannot be passed in, unlike the other two
        /// services.
        /// </summary>
        public PresentationService(IPresentationConnectionService presentationConnectionService, IPresentationModelItemService presentationModelItemService)
        {
            this.presentationModelItemService = presentationModelItemService;
            this.presentationConnectionService = presentationConnectionService;
            presentationLayoutService = new PresentationLayoutService();
        }

        /// <summary>
        /// Calls CreatePresentation on every request; nothing here caches the result.
        /// </summary>
        public IPresentation GetPresentation(DurableId id)
        {
            return CreatePresentation(id);
        }

        /// <summary>
        /// Callers get null rather than an id when the item service returns no item.
        /// </summary>
        public DurableId Create(Network network, ModelItemType type, bool promptForTemplate = false)
        {
            ModelItem modelItem = presentationModelItemService.CreateModelItem(network, type, promptForTemplate);
            if (modelItem != null)
            {
                return modelItem.DurableId;
            }
            return null;
        }


        /// <summary>
        /// Follows the same null-or-id pattern, but for converting a junction into a well.
        /// </summary>
        public DurableId CreateWellForJunction()
        {
            ModelItem modelItem = presentationModelItemService.CreateWellForJunctionConvert();
            if (modelItem != null)
            {
                return modelItem.DurableId;
            }
            return null;
        }

        /// <summary>
        /// Same as the type-based overload, except that the geographic point is passed through to
        /// place the item.
        /// </summary>
        public DurableId Create(Network network, ModelItemType type, GeographicPoint geographicPoint, bool promptForTemplate = false)
        {
            ModelItem modelItem = presentationModelItemService.CreateModelItem(network, type, geographicPoint, promptForTemplate);
            if (modelItem != null)
            {
                return modelItem.DurableId;
            }
            return null;
        }

        /// <summary>
        /// Here a caller-supplied factory builds the network item instead of a ModelItemType, and
        /// the item is placed at the given point.
        /// </summary>
        public DurableId Create(Network network, Velroren.Production.Engineering.Common.Services.ICreateNetworkItem networkItemFactory, GeographicPoint geographicPoint, bool promptForTemplate = false)
        {
            ModelItem modelItem = presentationModelItemService.CreateModelItem(network, networkItemFactory, geographicPoint, promptForTemplate);
            if (modelItem != null)
            {
                return modelItem.DurableId;
            }
            return null;
        }

        /// <summary>
        /// Factory-based overload with no location passed.
        /// </summary>
        public DurableId Create(Network network, Velroren.Production.Engineering.Common.Services.ICreateNetworkItem networkItemFactory, bool promptForTemplate = false)
        {
            ModelItem modelItem = presentationModelItemService.CreateModelItem(network, networkItemFactory, promptForTemplate);
            if (modelItem != null)
            {
                return modelItem.DurableId;
            }
            return null;
        }

        /// <summary>
        /// Returns null for a missing template or one that is not IsGood, and in that case opens no
        /// transaction.
        /// </summary>
        public DurableId CreateFromTemplate(WellHead templateWell)
        {
            if (templateWell == null || !templateWell.IsGood)
            {
                return null;
            }
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                // A new GUID string keys the version copied from the template.
                WellHead wellHead = FacadeAccessor.CreateVersion<WellHead>(templateWell, Guid.NewGuid().ToString());
                // Clears the model and both template flags, so the copy becomes an ordinary well
                // rather than another template.
                wellHead.Model = null;
                wellHead.IsBuiltinTemplate = false;
                wellHead.IsTemplate = false;
                // The well acts as its own outlet equipment.
                wellHead.WellOutletEquipment = wellHead;
                wellHead.Name = presentationModelItemService.GetDefaultName(ModelItemType.Well, null);
                // Keeps the template's network, or falls back to the template model's default
                // network when the template has none.
                if (templateWell.Network != null)
                {
                    wellHead.Network = templateWell.Network;
                }
                else
                {
                    wellHead.Network = templateWell.Model.DefaultNetwork;
                }
                // The new well's id is read only after the commit succeeds.
                transaction.Commit();
                return wellHead.DurableId;
            }
        }
        
        /// <summary>
        /// The network is dereferenced directly, so a null network throws instead of returning
        /// null.
        /// </summary>
        public DurableId CreateWithoutTemplate(Network network)
        {
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                WellHead wellHead = network.CreateAndInitializeWell(presentationModelItemService.GetDefaultName(ModelItemType.Well, null), false);
                transaction.Commit();
                return wellHead.DurableId;
            }
        }

        public DurableId ImportFromPath(string importWellPath)
        {

            IWellImportService wellImportService = ServiceDirectory.GetService<IWellImportService>();

            IViewService viewService = ServiceDirectory.GetService<IViewService>();

            // Whether a WellHeadView is already open is passed to the import as its first
            // argument.
            bool hasWellHeadViewOpen = viewService.ViewExists(typeof(Velroren.Production.Engineering.Views.Well.WellHeadView));

            IWellImportInitialValues values = wellImportService.Initialize(importWellPath);

            // The import runs synchronously, so the new id is available as soon as this call
            // returns.
            DurableId newlyCreatedDurableId = wellImportService.ImportWellSync(hasWellHeadViewOpen, values);

            return newlyCreatedDurableId;

        }

        #endregion
    }
}
