using Velroren.Production.Engineering.Model.Infrastructure.Data;
namespace Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache
{
	/// <summary>
	/// This class wraps a dictionary database object.
	/// <para/>
	/// A dictionary object defines the properties that every object
	/// of type IDictionaryObject will support.
	/// </summary>
	public abstract class DictionaryObject : IDictionaryObject, INuIdentifiable
	{
		#region Fields
		private DurableId m_droid;
		private readonly CacheApi m_Parent;
		private readonly IDataModelType m_Type;
		#endregion
		/// <summary>
		/// 
		/// Constructor protecting creation from outside person's not
		/// in this package.
		/// 
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="type"></param>
		/// <param name="droid"></param>
		protected DictionaryObject(CacheApi parent,
								   IDataModelType type,
								   DurableId droid)
			: base()
		{
			m_Parent = parent;
			m_Type = type;
			m_droid = droid;
		}
		#region Implements IDictionaryObject
		/// <summary>
		/// 
		/// Gets the type of the dictionary object.
		/// 
		/// </summary>
		public IDataModelType Type
		{
			get
			{
				return m_Type;
			}
		}
		/// <summary>
		/// 
		/// Gets the durable id for the dictionary object.
		/// 
		/// </summary>
		public DurableId DurableId
		{
			get
			{
				return m_droid;
			}
			set
			{
				m_droid = value;
			}
		}
		/// <summary>
		/// 
		/// Gets the value of a specified field.
		/// 
		/// </summary>
		/// <param name="field"></param>
		/// <returns></returns>
		public virtual object Get(string field)
		{
			// Reads go through the cache so that values changed in the transaction override the
			// stored ones.
			return m_Parent.Get(this, field);
		}
		/// <summary>
		/// 
		/// Sets a new value for a specified <code>field</code>.
		/// 
		/// </summary>
		/// <param name="field"></param>
		/// <param name="value"></param>
		public virtual void Set(string field, object value)
		{
			// Writes are only recorded in the transaction; RawSet is applied to the object after
			// commit.
			m_Parent.Set(this, field, value);
		}
		/// <summary>
		/// 
		/// Gets the value of a specified field without block the object into
		/// an in clause.
		/// 
		/// </summary>
		/// <param name="field"></param>
		/// <returns></returns>
		public abstract object RawGet(string field);
		/// <summary>
		/// 
		/// Sets the value of a specified field without including it into an 
		/// in clause.
		/// 
		/// </summary>
		/// <param name="field"></param>
		/// <param name="value"></param>
		public abstract void RawSet(string field, object value);
		/// <summary>
		/// Returns the field value without including obj in an include clause.
		/// </summary>
		/// <param name="field"></param>
		/// <returns></returns>
		public abstract object RawGetNoFetch(string field);
		#endregion
	}
}
