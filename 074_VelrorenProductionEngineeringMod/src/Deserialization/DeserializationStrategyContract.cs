/*
 * Declares the code contract for every IDeserializationStrategy implementation: the stream given
 * to Deserialize must not be null.
 */
using System;
using System.Diagnostics.Contracts;
using System.IO;

namespace Velroren.Production.Engineering.Model.Infrastructure.Deserialization
{
    [ContractClassFor(typeof (IDeserializationStrategy<>))]
    abstract class DeserializationStrategyContract<T> : IDeserializationStrategy<T>
    {
        public T Deserialize(Stream stream)
        {
            // With the code contracts rewriter, a null stream raises ArgumentNullException for the
            // stream parameter. The return below only satisfies the compiler.
            Contract.Requires<ArgumentNullException>(stream != null, "stream");
            // no "ensures" contract possible
            return default(T);
        }
    }
}
