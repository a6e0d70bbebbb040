// Written for this build: the first commit's DcaInput implements this interface but no part holds
// it; nothing else uses it. It names what identifies a forecast input.
using Velroren.Production.Ofm.Charts.Common.Models;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Input
{
    /// <summary>A forecast input: its case, phase, entity and template.</summary>
    public interface IDcaInput
    {
        string Id { get; }

        string CaseName { get; set; }

        string PhaseName { get; set; }

        EntityIdentifier Entity { get; set; }

        string TemplateName { get; set; }
    }
}
