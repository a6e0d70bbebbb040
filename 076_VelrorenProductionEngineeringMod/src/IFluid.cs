/*
 * Common fluid properties: a comment, override and template flags, a TemplateFluid reference, and
 * settable references to Model, FluidLink, Injector, Source, UserEquipment, WellHead and Zone.
 * Nothing here limits how many of these references are set at once.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFluid
    {
        string Comment { get; set; }

        FluidLink FluidLink { get; set; }

        bool HasOverride { get; set; }

        Injector Injector { get; set; }

        bool IsBuiltinTemplate { get; set; }

        bool IsTemplate { get; set; }

        Model Model { get; set; }

        Source Source { get; set; }

        Fluid TemplateFluid { get; set; }

        UserEquipment UserEquipment { get; set; }

        WellHead WellHead { get; set; }

        Zone Zone { get; set; }
    }
}
