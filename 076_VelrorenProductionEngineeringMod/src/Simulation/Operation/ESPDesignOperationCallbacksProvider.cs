using System;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Data structure that holds the callbacks used for updating the artificial lift simulation UI during
    /// prenodal and pre-PT artificial lift operation. This is an instantiable object as opposed to a static
    /// object so that is can be mocked for unit tests, allowing for operation unit testing.
    /// </summary>
    public class ESPDesignOperationCallbacksProvider
    {
        private Action<ESPDesignResult> m_OnPreNodalResults;
        private Action m_OnPreNodalResultsPending;
        private Action<ESPDesignResult> m_OnPrePTResults;
        private Action m_OnPrePTResultsPending;

        /// <summary>
        /// The artificialLiftResult is used when calculating the artificiallift prenodal 
        /// results after pressure temperature (PT) is computed in the well simulation.
        /// </summary>
        /// <exception cref="InvalidOperationException">If invoke before initialized.</exception>>
        public Action<ESPDesignResult> OnPreNodalResults
        {
            get
            {
                if (m_OnPreNodalResults == null)
                {
                    throw new InvalidOperationException($"m_OnPreNodalResults callback is not initialized.");
                }

                return m_OnPreNodalResults;
            }
            set { m_OnPreNodalResults = value; }
        }

        public Action OnPreNodalResultsPending
        {
            get
            {
                if (m_OnPreNodalResultsPending == null)
                {
                    throw new InvalidOperationException($"m_OnPreNodalResultsPending callback is not initialized.");
                }

                return m_OnPreNodalResultsPending;
            }
            set => m_OnPreNodalResultsPending = value;
        }

        /// <summary>Called on successful prePT operation results.</summary>
        public Action<ESPDesignResult> OnPrePTResults
        {
            get
            {
                if (m_OnPrePTResults == null)
                {
                    throw new InvalidOperationException($"m_OnPrePTResults callback is not initialized.");
                }

                return m_OnPrePTResults;
            }
            set => m_OnPrePTResults = value;
        }

        /// <summary>Called when prePT operation results are request but not yet complete.</summary>
        public Action OnPrePTResultsPending
        {
            get
            {
                if (m_OnPrePTResultsPending == null)
                {
                    throw new InvalidOperationException($"m_OnPrePTResultsPending callback is not initialized.");
                }

                return m_OnPrePTResultsPending;
            }
            set => m_OnPrePTResultsPending = value;
        }

        public ESPDesignOperationCallbacksProvider()
        {
            OnPreNodalResults = result => { return; };
            OnPreNodalResultsPending = () => { return; };

            OnPrePTResults = result => { return; };
            OnPrePTResultsPending = () => { return; };
        }
    }
}
