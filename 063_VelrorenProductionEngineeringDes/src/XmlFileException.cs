using System;

namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>A unit system file that is not as the desktop writes it (missing from every part).</summary>
    [Serializable]
    public class XmlFileException : Exception
    {
        public XmlFileException(string message) : base(message)
        {
        }
    }
}
