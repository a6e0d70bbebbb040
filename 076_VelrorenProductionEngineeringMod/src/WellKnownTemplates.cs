/*
 * Gives quick access to two template objects in a model, the simple vertical well and the dry gas
 * black oil fluid, each found by matching its resource name. Each is held through a WeakReference,
 * so the object can be collected and is looked up again on the next read. The model passed in is
 * required and kept for those lookups.
 */
using System;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.StandardDomain.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class WellKnownTemplates
    {
        private readonly Model model;

        internal WellKnownTemplates(Model model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            this.model = model;
        }
        
        public WellHead WellSimpleVertical
        {
            get
            {
                if (this.wellSimpleVertical == null || this.wellSimpleVertical.Target == null)
                {
                    // First throws InvalidOperationException when no template well has this name.
                    this.wellSimpleVertical = new WeakReference(this.model.TemplateWells.First(item => item.Name == CoreResourceStrings.SimpleVerticalTemplate));
                }

                // The as cast returns null when the matched item is not a WellHead.
                return this.wellSimpleVertical.Target as WellHead;
            }
        }

        public BlackOilFluid BlackOilDryGas
        {
            get
            {
                if (this.blackOilDryGas == null || this.blackOilDryGas.Target == null)
                {
                    // The same lookup applies to fluids. First throws when no fluid has the dry
                    // gas name, and a match that is not a BlackOilFluid reads as null.
                    this.blackOilDryGas = new WeakReference(this.model.Fluids.First(item => item.Name == CoreResourceStrings.DryGasTemplate));
                }

                return this.blackOilDryGas.Target as BlackOilFluid;
            }
        }

        private WeakReference wellSimpleVertical;
        private WeakReference blackOilDryGas;
    }
}
