using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// The service of a calibration calculation (data matching, data comparison): its validator
    /// gives the operation's status and its keyword converter the operation's keyword lines, which
    /// the kind writes into the engine input.
    /// </summary>
    internal abstract class CalculationConverter<TOperation> : OperationHandler<TOperation>
        where TOperation : StandardDomain.Operation
    {
        protected CalculationConverter(IOperationStatusProvider<TOperation> validator, IOperationKeywordWriter<TOperation> keywordConverter)
        {
            Validator = validator;
            KeywordConverter = keywordConverter;
        }

        protected IOperationStatusProvider<TOperation> Validator { get; }

        protected IOperationKeywordWriter<TOperation> KeywordConverter { get; }
    }

    /// <summary>
    /// The base of the keyword writers of an operation that build their main codes themselves.
    /// </summary>
    internal abstract class OperationKeywordWriterBase<TOperation>
        where TOperation : StandardDomain.Operation
    {
        protected static double RadiansToDegrees(double radians)
        {
            return radians * 180 / System.Math.PI;
        }
    }
}
