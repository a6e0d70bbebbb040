using System;

namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// Black Oil errors on failure - so we'll capture this in a .Net exception
    /// </summary>
    [Serializable]
    class BOilException : PSException
    {
        /// <summary>
        /// Default constructor
        /// </summary>	
        public BOilException() : base()
        {
        }

        /// <summary>
        /// Message - constructor
        /// </summary>	
        public BOilException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Message/inner constructor
        /// </summary>	
        public BOilException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Serialization constructor
        /// </summary>	
        protected BOilException(System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Encapsulation of the Black Oil handle (just a number) returned to us by the Black Oil level
    /// </summary>	
    internal class BlackOilHandle : PSComponent
    {
        /// <summary>
        /// Construct an object that encapsulates a particular Black Oil handle
        /// </summary>	
        /// <param name="handle">
        /// Black Oil handle (only for internal use)
        /// </param>
        public BlackOilHandle(int handle)
        {
            int boilErrorFlag = 0;
            BlackOilNativeMethods.boc_precious(handle, m_myMark, ref boilErrorFlag);
            // Flags 0 and 1 both count as success. Any other value throws before the handle is
            // stored, so no wrapper exists for a failed mark.
            if (boilErrorFlag != 0 && boilErrorFlag != 1)
            {
                throw new BOilException("Error marking oil as precious in Black Oil wrapper");
            }
            // This is assigned only after a successful mark. A handle of 0 is kept as given and
            // later skips the release in the finalizer.
            m_BOHandle = handle;
        }

        /// <summary>
        /// Destructor
        /// </summary>	
        ~BlackOilHandle()
        {
            int boilErrorFlag = 0;
            if (m_BOHandle != 0)
            {
                // This passes 0, not the stored handle, together with this object's mark.
                BlackOilNativeMethods.boc_precious(0, m_myMark, ref boilErrorFlag);
                if (boilErrorFlag != 0)
                {
                    // The flag is deliberately ignored. A finalizer must not throw, and during
                    // shutdown the flag may not mean anything.
                    _ = boilErrorFlag;   //On close use of application we can have the shutdown order mixed around, so this message isn't ecessarily valid.
                }
            }
        }


        /// <summary>
        /// Return Black Oil Fluid
        /// </summary>	
        internal BlackOilPSFluid BlackOil
        {
            get
            {
                // Each read builds a new BlackOilPSFluid on the same handle. Nothing is cached.
                return new BlackOilPSFluid(m_BOHandle);
            }
        }

        /// <summary>
        /// Expose the Handle value of the component
        /// </summary>	
        internal int HandleValue
        {
            get
            {
                return m_BOHandle;
            }
        }

        int m_BOHandle;
    }

}
