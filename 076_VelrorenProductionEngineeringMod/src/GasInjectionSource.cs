// Written for the build: the gas injection source of another version, a source that a well's
// injection string can end in and that takes the well's injection pressure. This model creates
// every well string's outlet as a plain Source (WellString), so no such source is made here and the
// well's check for one finds none; the pressure lives only on the object.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

    public class GasInjectionSource : Source
    {
        internal GasInjectionSource(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        {
        }

        public double InjectionPressure { get; set; }
    }
}
