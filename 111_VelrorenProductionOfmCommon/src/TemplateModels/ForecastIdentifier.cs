// Written for this build: the first commit uses this model of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using System;
using Velroren.Production.Ofm.Api;

namespace Velroren.Production.Ofm.Common.TemplateModels
{
    /// <summary>
    /// Names the forecast a decline curve chart works on: entity, case, phase, template and the
    /// chart's own id. Two identifiers are equal when all five match.
    /// </summary>
    public class ForecastIdentifier : IEquatable<ForecastIdentifier>
    {
        public ForecastIdentifier(Entity entity, string caseName, string phaseName, string templateName, string id)
        {
            Entity = entity;
            CaseName = caseName;
            PhaseName = phaseName;
            TemplateName = templateName;
            Id = id;
        }

        public Entity Entity { get; }

        public string CaseName { get; }

        public string PhaseName { get; }

        public string TemplateName { get; }

        public string Id { get; }

        public bool Equals(ForecastIdentifier other)
        {
            return other != null && Equals(Entity, other.Entity) && CaseName == other.CaseName && PhaseName == other.PhaseName
                   && TemplateName == other.TemplateName && Id == other.Id;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ForecastIdentifier);
        }

        public override int GetHashCode()
        {
            return (Id ?? string.Empty).GetHashCode();
        }
    }
}
