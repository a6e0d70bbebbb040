namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Desktop.Services.Presentation.Rules;

    /// <summary>Makes sure each flowline of an older project has a complete survey line.</summary>
    public class FlowlineAction : IDomainAction
    {
        private readonly IEnumerable<Flowline> _flowlines;

        public FlowlineAction(IEnumerable<Flowline> flowlines)
        {
            _flowlines = flowlines;
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            return _flowlines.Select(flowline => (IDomainRule)new FlowlineSurveyRule(flowline)).ToList();
        }
    }
}
