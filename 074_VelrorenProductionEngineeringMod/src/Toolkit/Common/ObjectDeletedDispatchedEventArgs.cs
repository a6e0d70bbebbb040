/*
 * Event data that pairs an identifiable target object with the dictionary object that was deleted,
 * both fixed when the event is created.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	public class ObjectDeletedDispatchedEventArgs : global::System.EventArgs
	{
		public readonly INuIdentifiable TargetObject;
		public readonly IDictionaryObjectEx DeletedObject;

		public ObjectDeletedDispatchedEventArgs(INuIdentifiable targetObject, IDictionaryObjectEx deletedObject)
		{
			TargetObject = targetObject;
			DeletedObject = deletedObject;
		}
	}
}
