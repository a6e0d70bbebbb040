using System.Collections.Generic;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    /// <summary>
    /// A converted model as OlgaWriter writes it: the diagram and the case.
    /// </summary>
    public class OlgaModel
    {
        public DomainSubModels DomainSubModels { get; set; } = new DomainSubModels();

        public OlgaCase Case { get; set; } = new OlgaCase();
    }

    /// <summary>
    /// The case: its definition keywords (options, fluid, output) and its network.
    /// </summary>
    public class OlgaCase
    {
        public OlgaCaseDefinition CaseDefinition { get; set; } = new OlgaCaseDefinition();

        public OlgaFlowComponent FlowComponent { get; set; } = new OlgaFlowComponent();
    }

    /// <summary>
    /// The diagram's visual objects.
    /// </summary>
    public class Diagram
    {
        public List<VisualObject> Objects { get; set; } = new List<VisualObject>();
    }
}
