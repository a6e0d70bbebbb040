/*
 * Maps each parameter to an arbitrary tag object, as a plain dictionary with no added behaviour.
 */
using System.Collections.Generic;

namespace Velroren.Production.Types.Impl
{
    internal class ParameterTagState : Dictionary<IParameter, object>
    {
        #region Constructors

        public ParameterTagState()
            : base()
        {
        }
        #endregion
    }
}
