using System;

namespace Velroren.Production.Ofm.UI
{
    /// <summary>
    /// A workspace variable (input or calculated) as the host hands it to the dictionary view; the
    /// native field it stands for is kept as a pointer.
    /// </summary>
    public class OfmFieldWrapper
    {
        public IntPtr OfmField { get; set; }

        public string VariableName { get; set; }

        public bool IsShared { get; set; }

        public bool IsCalculated { get; set; }

        public TableTypeEnum TableType { get; set; }

        public bool AFacetIsAssigned { get; set; }

        public bool IsBeingPopulated { get; set; }

        public override string ToString()
        {
            return VariableName;
        }
    }
}
