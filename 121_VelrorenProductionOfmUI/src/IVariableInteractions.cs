/*
 * Declares the host operations for calculated variables: name and equation checks, rename and
 * delete permission checks, deleting, adding from a name, equation and source variable, equation
 * editing, and naming a field from a pointer.
 */
using System;

namespace Velroren.Production.Ofm.UI
{
    public interface IVariableInteractions
    {
        bool IsValidOfmName(String name);
        bool CanRenameClacVariable(CalculatedVariable var);
        bool CanDeleteVariable(CalculatedVariable var);
        bool DeleteVariable(CalculatedVariable var);
        CalculatedVariable AddVariable(String name, String equation, CalculatedVariable sourceVar);
        void EditCalcVarEquation(CalculatedVariable var);
        bool IsEquationValid(String name, String equation);
        String NameFromField(IntPtr fieldPtr);
    }
}
