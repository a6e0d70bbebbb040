/*
 * Declares one operation that lists the variable names for an equation string.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.UI
{
    public interface IParseVariables
    {
        List<String> Variables(String equation);
    }
}
