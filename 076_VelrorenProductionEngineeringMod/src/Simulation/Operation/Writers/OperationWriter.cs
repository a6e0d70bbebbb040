using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using DomainOperation = Velroren.Production.Engineering.Model.StandardDomain.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    /// <summary>
    /// The writer of an operation's input: what BaseWriter holds, with the input lines of a model
    /// item written by the writer registered for the item's type (a writer is registered as
    /// the IWriter service of its item type); an item with no writer gives no lines.
    /// </summary>
    internal partial class OperationWriter : BaseWriter
    {
        public OperationWriter(DomainOperation operation, IReadOnlyDictionary<string, string> mainCodeItems, bool ignoreInactive)
            : base(operation, mainCodeItems, ignoreInactive)
        {
        }

        public OperationWriter(DomainOperation operation, IReadOnlyDictionary<string, string> mainCodeItems, EngineUIDGenerator engineUIDGenerator,
            Dictionary<int, KeywordInfo> keywordInfoMap, bool ignoreInactive)
            : base(operation, mainCodeItems, engineUIDGenerator ?? new EngineUIDGenerator(), keywordInfoMap, ignoreInactive)
        {
        }

        public override string GenerateFullInputLines(ModelItem item)
        {
            if (item == null)
            {
                return string.Empty;
            }
            var writer = ServiceDirectory.GetService<IWriter>(item.GetType());
            return writer == null || ReferenceEquals(writer, this) ? string.Empty : writer.GenerateFullInputLines(item);
        }
    }
}
