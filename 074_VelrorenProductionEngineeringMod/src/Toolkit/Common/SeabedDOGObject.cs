namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    /// <summary>
    /// The base of the implementation objects stored in a Seabed data source.
    /// </summary>
    public abstract class SeabedDOGObject : AbstractDOGObject
    {
        /// <summary>Tells how a reference held in a field is followed when an object is cloned.</summary>
        public delegate ChasingTechnique CloningChaseTechnique(string fieldName, object cloningContext);
    }
}
