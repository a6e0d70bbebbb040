/*
 * Lists ESP motor catalog entries on top of CatalogListViewModelBase, which calls these overrides.
 * By default it resolves its services from ServiceDirectory. It orders motors by manufacturer,
 * series, model and configuration, allows editing only where deletion is also allowed, and copies
 * or deletes entries through the catalog data service.
 */
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Views.Catalog
{
    class EspMotorCatalogListViewModel : CatalogListViewModelBase<ESPMotorCatalogSelectorView, IImplEspMotor>
    {
        #region Constructors

        public EspMotorCatalogListViewModel()
            : this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<ICatalogDataService>(), new EspMotorCatalogEditorViewModelFactory())
        {
        }

        public EspMotorCatalogListViewModel(IViewService viewService, ICatalogDataService catalogDataService, CatalogEditorViewModelFactory<IImplEspMotor> editorViewModelFactory)
            : base(viewService, catalogDataService, editorViewModelFactory)
        {
        }

        #endregion

        #region Properties

        public override string Title => CoreStrings.ESPMotorCatalog;

        #endregion

        #region Override Methods

        protected override IEnumerable<IImplEspMotor> SortCatalogEntities(IEnumerable<IImplEspMotor> list)
        {
            // OrderBy replaces the base order as the primary key; because LINQ sorting is stable,
            // the base order survives only among motors equal on all four keys.
            return base.SortCatalogEntities(list)
                        .OrderBy(i => i.ManufacturerName)
                        .ThenBy(i => i.Series)
                        .ThenBy(i => i.Model)
                        .ThenBy(i => i.Configuration);
        }

        protected override bool CanEditSelected(object parameter)
        {
            bool res = base.CanEditSelected(parameter);
            // Editing requires both the base check and CanDeleteSelected to pass.
            return res && CanDeleteSelected(parameter);
        }

        /// <summary>
        /// Returns the new MotorID, or -1 when no motor has catalogId or the copy returns null; the
        /// copy is saved before its ID is read.
        /// </summary>
        protected override Int32 CopyEntity(Int32 catalogId)
        {
            IImplEspMotor entity = CatalogDataService.Get<IImplEspMotor>(motor => motor.MotorID == catalogId, true, true).FirstOrDefault();
            if (entity == null)
            {
                return -1;
            }

            ESPMotor copiedEntity = ESPMotor.Copy(entity);
            if (copiedEntity == null)
            {
                return -1;
            }

            CatalogDataService.Save(copiedEntity);

            return copiedEntity.MotorID;
        }

        protected override void DeleteEntity(IImplEspMotor entity)
        {
            // Implementations other than ESPMotor are ignored and nothing is deleted.
            if (!(entity is ESPMotor espMotor))
            {
                return;
            }

            CatalogDataService.Delete(espMotor);
        }

        #endregion
    }
}
