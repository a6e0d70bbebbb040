namespace Velroren.Production.Engineering.Views.Flowline
{
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Flowline = Velroren.Production.Engineering.Model.StandardDomain.Flowline;

    /// <summary>
    /// A flowline or riser as one row of the flowline manager's grid: its properties without the
    /// chart and the model-wide environment that the editors follow.
    /// </summary>
    public class SimpleFlowlineRiserViewModel : FlowlineRiserViewModel
    {
        public SimpleFlowlineRiserViewModel(Flowline flowline)
            : base(flowline)
        {
        }

        /// <summary>A grid row draws no chart.</summary>
        protected override void UpdateChart()
        {
        }

        /// <summary>A grid row shows the flowline's own values only.</summary>
        protected override void Model_Changed(object sender, DomainObjectChangeEventArgs e)
        {
        }
    }
}
