namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
  /// <summary>Determines how references to an object are handled when the object is deleted from the underlying data source.</summary>
  public enum ChasingTechnique
  {
    ///<summary>A copy of the object being deleted is created and every reference to the object being deleted has its value set to the copy of the object being deleted.</summary>
    DeepCopy,
    ///<summary>Every reference to the object being deleted has its value set to the object being deleted.</summary>
    ShallowCopy,
    ///<summary>Every reference to the object being deleted has its value set to null.</summary>
    Nullify
  }
}
