using System;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection.SqlCeClient
{
    internal abstract class SqlCeLateBinding
    {
        /// <summary>
        /// Shared by every subclass; stays null if loading the provider failed.
        /// </summary>
        protected static global::System.Reflection.Assembly ms_Assembly = null;
        /// <summary>
        /// Set before the load is attempted, so a failed load is never retried during the process's
        /// lifetime.
        /// </summary>
        protected static bool ms_HasTried = false;
        protected static Type[] ms_EmptyArgumentTypes = new Type[0];
        protected static object[] ms_EmptyArgument = new object[0];
        #region Properties
        internal static global::System.Reflection.Assembly Assembly
        {
            get
            {
                InitializeAssembly();
                return ms_Assembly;
            }
        }
        #endregion

        #region Abstract Methods
        /// <summary>
        /// Override to indicate if the reflection has been initiated for this type
        /// </summary>
        /// <returns></returns>
        protected abstract bool IsReflectionInitialized();

        /// <summary>
        /// Override to return Type name used in late binding 
        /// Sub-class should override this to initiate all the required fields
        /// </summary>
        /// <see cref="InitializeReflection"/>
        /// <see cref="IsReflectionInitialized"/>
        protected abstract void InitializeType();
        #endregion

        #region Public Methods

        /// <summary>
        /// Every subclass constructor calls this first; the assembly is loaded before
        /// InitializeType, which reads ms_Assembly.
        /// </summary>
        protected void InitializeReflection()
        {
            if (!IsReflectionInitialized())
            {
                InitializeAssembly();
                InitializeType();
            }
        }

        #endregion

        #region Private Methods
        private static void InitializeAssembly()
        {
            if (!ms_HasTried)
            {
                ms_HasTried = true;
                try
                {
                    IDatabaseService databaseService = ServiceDirectory.GetService<IDatabaseService>();
                    // Any load failure is swallowed here; it surfaces later as a null ms_Assembly
                    // inside InitializeType.
                    ms_Assembly = global::System.Reflection.Assembly.Load(databaseService.ProviderName);
                }
                catch (Exception) { }
            }
        }
        #endregion
    }
}
