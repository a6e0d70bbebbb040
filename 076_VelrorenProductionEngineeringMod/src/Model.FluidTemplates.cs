using System;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class Model
    {
        /// <summary>
        /// A new fluid of this model, a copy of the given fluid (a template the user picked). It
        /// keeps the copied name and template flags; the caller sets them.
        /// </summary>
        public Fluid CreateFluid(Fluid template)
        {
            Util.WriteAccess(this, false);
            var fluid = (Fluid)FacadeAccessor.CreateVersion(template.GetType(), template, Guid.NewGuid().ToString(), DataSource);
            fluid.Model = this;
            return fluid;
        }

        /// <summary>
        /// A user template of this model copied from the fluid, named after it and unique among
        /// the model's templates.
        /// </summary>
        public Fluid CreateTemplateFromFluid(Fluid fluid)
        {
            var template = CreateFluid(fluid);
            template.Name = DataHelper.GetUniqueName(fluid.Name, Fluids.Where(f => f.IsTemplate).Select(f => f.Name));
            template.IsTemplate = true;
            template.IsBuiltinTemplate = false;
            return template;
        }
    }
}
