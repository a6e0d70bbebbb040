/*
 * Describes one analysis entry as a value type holding its display name, the System.Type behind
 * it, small and large Bitmap images, a command id and a static flag, all filled by the internal
 * constructor.
 */
using System.Drawing;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Because this is a struct, assigning or returning it copies the fields, so setting CommandId
    /// or IsStatic on a copy leaves the original unchanged, while both copies still refer to the
    /// same Bitmap objects.
    /// </summary>
    public struct AnalysisType
    {
        private string _name;
        private System.Type _type;
        private Bitmap _smallImage;
        private Bitmap _largeImage;
        private int _commandId;
        private bool _isStatic;

        internal AnalysisType(string name, System.Type type, Bitmap smallImage, Bitmap largeImage, int commandid, bool isStatic = false)
        {
            _name = name;
            _type = type;
            _smallImage = smallImage;
            _largeImage = largeImage;
            _commandId = commandid;
            _isStatic = isStatic;
        }

        public string Name
        {
            get { return _name; }
            internal set { _name = value; }
        }

        public System.Type Type
        {
            get { return _type; }
            internal set { _type = value; }
        }

        public Bitmap SmallImage
        {
            get { return _smallImage; }
            internal set { _smallImage = value; }
        }

        public Bitmap LargeImage
        {
            get { return _largeImage; }
            internal set { _largeImage = value; }
        }

        public int CommandId
        {
            get { return _commandId; }
            set { _commandId = value; }
        }

        public bool IsStatic
        {
            get { return _isStatic; }
            set { _isStatic = value; }
        }
    }
}
