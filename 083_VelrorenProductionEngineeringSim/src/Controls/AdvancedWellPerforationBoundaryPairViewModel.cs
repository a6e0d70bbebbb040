using System;
using System.Linq;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Simulation.Controls;
public class AdvancedWellPerforationBoundaryPairViewModel : BoundaryPairViewModel
{
    /// <summary>
    ///     Creates a new instance of an AdvancedWellPerforationBoundaryPairViewModel.
    /// </summary>
    /// <param name="dataSource">the boundary pair object being wrapped</param>
    /// <param name="propertyViewModelFactory">the view model factory for UI</param>
    /// <param name="m">the model that is  used for the view model.</param>
    /// <param name="domainObjectHost">provider for domain objects</param>
    // ReSharper disable once TooManyDependencies
    public AdvancedWellPerforationBoundaryPairViewModel([NotNull] BoundaryPair dataSource,
                                                        [NotNull] IPropertyViewModelFactory propertyViewModelFactory,
                                                        [NotNull] Model.StandardDomain.Model m,
                                                        [NotNull] IDomainObjectHost domainObjectHost)
        : base(BoundaryConditionEquipmentEnumType.BoundaryConditionEquipmentPerforation, dataSource, propertyViewModelFactory, m, domainObjectHost)
    {
        // The boundary node must be a perforation; any other node type is rejected here rather
        // than failing later on a null perforation.
        Perforation = dataSource.BoundaryNode as Perforation;
        if (Perforation == null)
            throw new InvalidOperationException();
        // WellHead is resolved before PopulatePossibleDirectionTypes runs, because that call asks
        // the well head for the valid directions of this perforation.
        WellHead = Perforation.WellString.Borehole.WellHead;
        // When exactly one direction is valid, this call writes it through the FlowDirectionType
        // setter, so a transaction can run during construction.
        PopulatePossibleDirectionTypes();
        // The active option stays read-only unless the feature flag below is available.
        _isActiveOptionReadOnly = true;
        if (FeatureAccessManager.FeatureAvailable("PIPESIM_FEAT_ADVANCED_WELL_SUPPORT_DISABLE_BOUNDARY_CONDITION"))
            _isActiveOptionReadOnly = false;
    }
    private WellHead WellHead { get; }
    private Perforation Perforation { get; }

    /// <summary>
    ///     Gets or sets the flow direction type.
    /// </summary>
    public override string? FlowDirectionType
    {
        get
        {
            return DataSource.FlowDirectionType.ToString();
        }

        set
        {
            // The incoming string must parse as a FlowDirectionType; the null-forgiving operator
            // assumes the combo box never sends null.
            var flowDirectionType = EnumHelper.FromString<FlowDirectionType>(value!);
            // The change is made inside a transaction on the data source so it is recorded like
            // any other model edit.
            TransactionHelper.InsideTransaction(DataSource, _ =>
            {
                DataSource.FlowDirectionType = flowDirectionType;
            });
        }
    }

    /// <summary>
    /// Gets a value indicating whether the Flow Direction Type is Enabled.
    /// </summary>
    public override bool IsFlowDirectionTypeEnabled => true;

    /// <summary>
    ///     Gets a value indicating whether the Flow Direction Type Combo Box is
    ///     read-only.
    /// </summary>
    public override bool IsFlowDirectionTypeReadOnly => PossibleDirectionTypes.Count() <= 1;

    /// <summary>
    /// The array is cached once, so the valid directions reflect the well layout at construction
    /// time only.
    /// </summary>
    protected void PopulatePossibleDirectionTypes()
    {
        possibleDirectionTypes = WellHead.GetPossiblePerforationFlowDirectionTypes(Perforation).ToArray();
        // With a single valid direction the choice is forced, and IsFlowDirectionTypeReadOnly then
        // locks the combo box.
        if (possibleDirectionTypes.Count() == 1)
            FlowDirectionType = possibleDirectionTypes.First().ToString();
    }

    private readonly bool _isActiveOptionReadOnly;
    public override bool IsActiveOptionReadOnly
    {
        get => _isActiveOptionReadOnly;
    }

}
