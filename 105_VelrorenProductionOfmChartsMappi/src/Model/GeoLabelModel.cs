/*
 * Holds the settings for one map label: where it sits, what kind of text it shows, its colour, and
 * the container variable whose value it reports. Each constructor fills in these settings from
 * nothing, from a Variable, or from an EquationVariable. While Lock is true, every setter ignores
 * new values. Setting LabelType also recomputes the IsTitle and IsEquation flags. CreateOfmType
 * registers the four stored settings with the Ofm type system but hides them from the properties
 * pane and ribbon.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Extensions;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Mapping.Model
{
    public class GeoLabelModel : AnalysisProperty<GeoLabelModel>
    {
        /// <summary>
        /// Backing field for LabelVariable; it is not registered in CreateOfmType.
        /// </summary>
        private Variable _labelVariable;

        /// <summary>
        /// When true, the setters of LabelVariable, Position, LabelType, LabelColor and
        /// ContainerVariable return without storing anything. Lock starts false, so the assignments
        /// in the constructors always take effect.
        /// </summary>
        public bool Lock { set; get; }

        /// <summary>
        /// Defaults: top position, entity-name text, black colour and an empty container variable.
        /// </summary>
        public GeoLabelModel()
        {
            Position = GeoLabelPosition.Top.ToString();
            LabelType = GeoLabelType.EntityName.ToString();
            LabelColor = Colors.Black.ToOfmColor();
            ContainerVariable = new OfmContainerVariable();
        }

        public GeoLabelModel(Variable variable, GeoLabelType labelType)
        {
            Position = GeoLabelPosition.Top.ToString();
            // Assigning LabelType here also sets IsTitle and IsEquation through its setter.
            LabelType = labelType.ToString();
            ContainerVariable = new OfmContainerVariable();
            if (variable != null)
            {
                LabelVariable = variable;
                // The label takes the variable's curve line colour, so the label and its curve
                // share one colour.
                LabelColor = variable.CurveLineColor.ToColor().ToOfmColor();
                ContainerVariable.VariableName = variable.Name;
                ContainerVariable.ReportDecimals = variable.ReportDecimals;
            }
            else
            {
                // With no variable, only the colour is set; LabelVariable stays null and the
                // container variable keeps no name.
                LabelColor = Colors.Black.ToOfmColor();
            }
        }

        /// <summary>
        /// Builds an equation-name label whose container variable holds the equation text; the
        /// colour is black whether or not the variable is null.
        /// </summary>
        public GeoLabelModel(EquationVariable variable)
        {
            Position = GeoLabelPosition.Top.ToString();
            LabelType = GeoLabelType.EquationName.ToString();
            ContainerVariable = new OfmContainerVariable();
            if (variable != null)
            {
                LabelColor = Colors.Black.ToOfmColor();
                ContainerVariable.VariableName = variable.Equation;
                // Equations carry no decimal setting of their own, so three decimals are used.
                ContainerVariable.ReportDecimals = 3;
            }
            else
            {
                LabelColor = Colors.Black.ToOfmColor();
            }
        }

        public Variable LabelVariable
        {
            get => _labelVariable;
            set
            {
                if (Lock)
                    return;
                _labelVariable = value;
            }
        }

        public string Position
        {
            get => GetPropertyValue<string>();
            set
            {
                if (Lock)
                    return;
                SetPropertyValue(value);
            }
        }

        public string LabelType
        {
            get => GetPropertyValue<string>();
            set
            {
                if (Lock)
                    return;
                SetPropertyValue(value);
                // The flags are recomputed only after the value is stored. While Lock is true they
                // keep their earlier values.
                SetTitleTypes(value);
            }
        }

        public OfmColor LabelColor
        {
            get => GetPropertyValue<OfmColor>();
            set
            {
                if (Lock)
                    return;
                SetPropertyValue(value);
            }
        }

        /// <summary>
        /// The Container Variable based on the LabelVariable
        /// </summary>
        public OfmContainerVariable ContainerVariable
        {
            get => GetPropertyValue<OfmContainerVariable>();
            set
            {
                if (Lock)
                    return;
                SetPropertyValue<OfmContainerVariable>(value);
            }
        }

        public bool IsTitle { get; private set; }
        public bool IsEquation { get; private set; }
        /// <summary>
        /// IsTitle is true only when the type string equals the Alias, EntityName or MapLabel name
        /// of CompletionLabelType. IsEquation is true only for GeoLabelType.EquationName. Any other
        /// string clears both flags.
        /// </summary>
        private void SetTitleTypes(string labelType)
        {
            IsTitle = (labelType == CompletionLabelType.Alias.ToString() ||
                       labelType == CompletionLabelType.EntityName.ToString() ||
                       labelType == CompletionLabelType.MapLabel.ToString());
            IsEquation = (labelType == GeoLabelType.EquationName.ToString());
        }

        /// <summary>
        /// Lock, LabelVariable, IsTitle and IsEquation are not registered, so only these four
        /// settings pass through the Ofm property system.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder
                .AddProperty(this, x => x.Position, nameof(Position), null)
                .SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder
             .AddProperty(this, x => x.LabelType, nameof(LabelType), null)
             .SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder
             .AddProperty(this, x => x.LabelColor, nameof(LabelColor), null)
             .SetShowInPropertiesPane(false).SetShowInRibbon(false);

            typeBuilder
                .AddProperty(this, x => x.ContainerVariable, nameof(ContainerVariable), null)
                .SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
