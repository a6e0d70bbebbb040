/*
 * Gives indexed access to the values of an operand array. A literal value operand returns the
 * Object of its value. A parameter operand is resolved through its Position in a separate
 * parameter array.
 */
using System;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    /// <summary>
    /// Fulfills the IDirectlyIndexableValueList using IValueTypeOperands.
    /// </summary>
    public class ValueTypeOperandArrayDIVL : IDirectlyIndexableValueList
    {
        private IValueTypeOperand[] m_Operands;
        private IValueOperand[] m_Parameters;

        /// <summary>
        /// Does not support IParameterOperands.
        /// </summary>
        /// <param name="operands"></param>
        public ValueTypeOperandArrayDIVL(IValueTypeOperand[] operands)
        {
            // m_Parameters stays null here, so asking for a parameter operand's value throws
            // NotSupportedException.
            m_Operands = operands;
        }

        public ValueTypeOperandArrayDIVL(IValueTypeOperand[] operands, IValueOperand[] parameters)
        {
            m_Operands = operands;
            m_Parameters = parameters;
        }

        public object GetValue(int index)
        {
            IValueTypeOperand valueTypeOperand = m_Operands[index];
            // The value-operand test runs first, so an operand that is both a value operand and a
            // parameter operand is read as a literal.
            if (valueTypeOperand is IValueOperand)
            {
                return  ((IValueOperand)valueTypeOperand).Value.Object;
            }
            else
            {
                if (valueTypeOperand is IParameterOperand)
                {
                    if (m_Parameters == null)
                        throw new NotSupportedException(ResourceHelper.UnexpectedParameterTypeOperand);

                    // Position indexes directly into m_Parameters; for example, position 2 reads
                    // m_Parameters[2].
                    int position = ((IParameterOperand)valueTypeOperand).Position;
                    // Returns the inner Value.Object of the parameter operand at that position,
                    // as the literal branch does.
                    return m_Parameters[position].Value.Object;
                }
                // Any operand that is neither a value operand nor a parameter operand throws, with
                // its runtime type name in the message.
                throw new NotSupportedException(ResourceHelper.IncorrectValueTypeOperand(valueTypeOperand.GetType().ToString()));
            }
        }

    }
}
