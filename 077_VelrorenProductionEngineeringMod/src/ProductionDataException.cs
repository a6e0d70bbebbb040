/*
 * Exception carrying only a message, thrown by the production data update when no model-update
 * data arrives.
 */
#region

using System;

#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi
{
    public class ProductionDataException : SystemException
    {
        public ProductionDataException(string message) : base(message)
        {
        }
    }
}
