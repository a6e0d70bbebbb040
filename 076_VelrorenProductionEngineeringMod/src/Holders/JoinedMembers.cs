// Written for the build: interface members that a class holds under another name; each reads the
// member that holds it.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class GLDipOperation
    {
        // IDipOperation.SG: the injection gas's specific gravity for the design, as GLResponseOperation
        // gives it; GLDipOperation computes it as EffectiveSpecificGravity.
        public double SG => EffectiveSpecificGravity;
    }
}
