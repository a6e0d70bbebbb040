/*
 * Pauses the scavenger service for as long as a PrimeContext lives, and resumes it when the
 * context is disposed or finalized, so wrapping work in a using block keeps the scavenger paused
 * only for that block.
 */
using System;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System.ComponentModel.Design;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    class PrimeContext : IDisposable
    {
        #region Fields
        /// <summary>
        /// Null when no scavenger service is registered or once it has been resumed, so Resume runs
        /// at most once.
        /// </summary>
        IScavengerService m_Scavenger = null;
        #endregion

        #region Constructor
        public PrimeContext()
        {
            m_Scavenger = NuSystem.GetService<IScavengerService>();
            if (m_Scavenger != null)
            {
                m_Scavenger.Pause();
            }
        }
        #endregion

        #region Destructor
        ~PrimeContext()
        {
            Dispose(false);
        }
        #endregion

        #region IDisposable Methods
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Resumes whether or not disposing is true, so a context that is never disposed still
        /// lifts the pause from its finalizer.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (m_Scavenger != null)
            {
                m_Scavenger.Resume();
                m_Scavenger = null;
            }
        }
        #endregion
    }
}
