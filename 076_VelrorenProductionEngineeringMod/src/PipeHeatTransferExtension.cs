using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Pipe heat transfer related extension methods
    /// </summary>
    public static class PipeHeatTransferExtension
    {
        /// <summary>
        /// Filters the sensitivity variables that apply to the heat transfer settings of the pipe
        /// </summary>
        /// <param name="heatTransfer">HeatTransfer in the Pipe</param>
        /// <param name="list">Sensitivity array</param>
        /// <param name="parent">parent name</param>
        /// <param name="model">Model</param>
        /// <returns>Validated SensitivityVariableDisplay list</returns>
        public static IList<SensitivityVariableDisplay> ValidateDisplaySensitivities(PipeHeatTransfer heatTransfer, IList<SensitivityVariableDisplay> list, NamedItem parent, Model model)
        {
            var newList = new List<SensitivityVariableDisplay>(list);
            Flowline flowline = null;
            if (parent is Pipe)
            {
                Pipe pipe = parent as Pipe;
                flowline = (Flowline)model.DefaultNetwork.Equipment.FirstOrDefault(x => x is Flowline && (x as Flowline).Section == pipe);
            }
            if (!heatTransfer.IsUCalculated || (flowline != null && !flowline.DetailedModel))
            {
                newList.Clear();
            }
            else
            {
                if (flowline != null)
                {
                    if (flowline.UseGlobalSettings)
                    {
                        newList.RemoveAll(x => x.PropertyName == "Surface Roughness" || x.PropertyName == "Insulation Type");
                    }

                    if (flowline.ShowAsRiser || flowline.IsSubseaFlowline)
                    {
                        newList.RemoveAll(x => x.PropertyName == "Surface Roughness");
                        if (flowline.ShowAsRiser)
                        {
                            newList.RemoveAll(x => x.PropertyName == "Burial Depth" || x.PropertyName == "Insulation Type");
                        }
                    }
                }
            }
            return newList;
        }

        /// <summary>
        /// Gets the default overall heat transfer coefficient for the pipe surrounding
        /// </summary>
        /// <param name="surrounding">Pipe surrounding</param>
        /// <returns>Heat transfer coefficient, NaN for an unknown surrounding</returns>
        public static double GetUCoeff(this PipeSurrounding surrounding)
        {
            switch (surrounding)
            {
                case PipeSurrounding.Insulated:
                    return 1.1356526682227;
                case PipeSurrounding.Coated:
                    return 11.356526682227;
                case PipeSurrounding.BareInAir:
                    return 17.0347900233405;
                case PipeSurrounding.BareInWater:
                    return 1135.6526682227;
                default:
                    return double.NaN;
            }
        }
    }
}
