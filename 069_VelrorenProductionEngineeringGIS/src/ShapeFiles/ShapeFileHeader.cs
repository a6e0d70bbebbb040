/*
 * Holds the values of a shapefile's main file header as plain settable properties, with no parsing
 * or checks of its own. Length gives the fixed header size, and ToString renders only the four
 * integer fields as tab-separated lines.
 */
using System.Text;

namespace Velroren.Production.Engineering.GISNetwork.ShapeFiles {
    public class ShapeFileHeader {

        private int fileCode;

        private int fileLength;

        private int shapeType;

        private int version;

        /// <summary>
        /// These four fields hold the header's bounding box, and nothing here keeps a Min value at
        /// or below its Max.
        /// </summary>
        private double xMax;

        private double xMin;

        private double yMax;

        private double yMin;

        /// <summary>
        /// Static and constant: the shapefile main header is always 100 bytes, whatever an instance
        /// holds.
        /// </summary>
        public static int Length {
            get {
                return 100;
            }
        }

        public int FileCode {
            get {
                return fileCode;
            }
            set {
                fileCode = value;
            }
        }

        public int FileLength {
            get {
                return fileLength;
            }
            set {
                fileLength = value;
            }
        }

        public int ShapeType {
            get {
                return shapeType;
            }
            set {
                shapeType = value;
            }
        }

        public int Version {
            get {
                return version;
            }
            set {
                version = value;
            }
        }

        public double XMax {
            get {
                return xMax;
            }
            set {
                xMax = value;
            }
        }

        public double XMin {
            get {
                return xMin;
            }
            set {
                xMin = value;
            }
        }

        public double YMax {
            get {
                return yMax;
            }
            set {
                yMax = value;
            }
        }

        public double YMin {
            get {
                return yMin;
            }
            set {
                yMin = value;
            }
        }

        /// <summary>
        /// The output has four lines joined by CRLF, with no line break after the last one; the
        /// bounding box is left out, so headers that differ only in extent print the same text.
        /// </summary>
        public override string ToString() {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("FileCode:\t{0}\r\nFileLength:\t{1}\r\nVersion:\t{2}\r\nShapeType:\t{3}", FileCode, FileLength, Version, ShapeType);
            return stringBuilder.ToString();
        }
    }
}
