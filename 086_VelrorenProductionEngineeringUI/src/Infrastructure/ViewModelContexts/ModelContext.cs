using System;
using System.Runtime.Serialization;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts
{
    /// <summary>
    /// Allow a viewmodel to indicate in which context it should be displayed
    /// </summary>
    /// <remarks>It follows a visitor pattern design: the viewmodel passes a "visitor on itself": it is up to the context to decide how to display the viewmodel</remarks>
    [Serializable]
    public class ModelContext : IModelContext, ISerializable
    {
        protected const string DURABLE_ID = "DurableId";
        protected const string VERSION = "Version";

        protected const int _currentVersion = 0;

        #region constructor
        /// <summary>
        /// Direct construction marks the id valid without checking that it resolves.
        /// </summary>
        public ModelContext(DurableId durableId)
        {
            DurableId = durableId;
            DurableIdValid = true;
        }
	    #endregion

        /// <summary>
        /// The durable id is the identifier we use for the displayed object
        /// </summary>
        public DurableId DurableId { get; private set; }
        public bool DurableIdValid { get; private set; }

        /// <summary>
        /// Exceptions from the action are logged and swallowed, so the caller gets no failure
        /// signal.
        /// </summary>
        public void CreateView(Action action)
        {
            try
            {
                action();
            }
            catch(Exception ex)
            {
                NuLogger.Error("Error in view creation",ex);
            }

        }

        #region ISerializable
        /// <summary>
		/// Deserialization costructor
		/// </summary>
        protected ModelContext(SerializationInfo info, StreamingContext context)
		{
            DurableId = (DurableId)info.GetValue(DURABLE_ID, typeof(DurableId));

            // Valid only if an id was stored and it still resolves to a ModelItem when
            // deserialized.
            DurableIdValid = DurableId != null &&  FacadeAccessor.Resolve<ModelItem>(DurableId) != null;
            // Failures are logged rather than thrown, so deserialization completes with
            // DurableIdValid false.
            if(!DurableIdValid)
            {
                if (DurableId == null)
                    NuLogger.Error("Could not get the DurableId from context");
                else
                {
                    string error = string.Format("Cannot find and object corresponding to {0}", DurableId);
                    NuLogger.Error(error);
                }
                return;
            }
		}
	
		#region ISerializble Members

		/// <summary>
		/// Serialize function
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
            // Keys must match those read in the deserialization constructor; VERSION is written
            // but never read there.
            info.AddValue(DURABLE_ID, DurableId);

			info.AddValue(VERSION, _currentVersion);
		}

		
		#endregion
		#endregion
    }
}
