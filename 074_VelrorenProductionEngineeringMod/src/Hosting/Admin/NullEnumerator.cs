/*
 * An enumerator over nothing: MoveNext always returns false and Current is null, so loops end at
 * once.
 */
using System.Collections;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.NullObject;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin
{
    internal class NullEnumerator : IEnumerator
    {
        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return false;
        }

        /// <summary>
        /// There is no position to reset.
        /// </summary>
        public void Reset()
        {
        }
    }
}
