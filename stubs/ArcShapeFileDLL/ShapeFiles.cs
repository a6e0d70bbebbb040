// Stand-in for the ArcShapeFileDLL shapefile library, which no registry here serves: a shapefile
// opened for reading lists the fields of its dBASE table (the .dbf beside the .shp). Field types
// are numbered as the map (105) reads them: 10 for text fields, 19 for numbers, 7 for dates and
// 11 for logical fields (the library's own numbering can't be had here).
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ArcShapeFileDLL
{
    public class ShapeField
    {
        public string FieldName { get; set; }

        public int FieldType { get; set; }
    }

    public class ShapeFiles
    {
        public enum eNew
        {
            NOT_NEW,
            NEW
        }

        public List<ShapeField> ShapeFields { get; } = new List<ShapeField>();

        /// <summary>Reads the field descriptors of the table beside the shapefile.</summary>
        public void OpenShape(string shapeFile, eNew mode)
        {
            ShapeFields.Clear();
            using (var reader = new BinaryReader(File.OpenRead(Path.ChangeExtension(shapeFile, ".dbf"))))
            {
                reader.ReadBytes(8);
                var headerLength = reader.ReadInt16();
                reader.ReadBytes(22);
                while (reader.BaseStream.Position < headerLength - 1)
                {
                    var descriptor = reader.ReadBytes(32);
                    if (descriptor.Length < 32 || descriptor[0] == 0x0D)
                    {
                        break;
                    }

                    ShapeFields.Add(new ShapeField
                    {
                        FieldName = Encoding.ASCII.GetString(descriptor, 0, 11).TrimEnd('\0', ' '),
                        FieldType = TypeNumber((char)descriptor[11])
                    });
                }
            }
        }

        public void CloseShape()
        {
        }

        private static int TypeNumber(char type)
        {
            switch (type)
            {
                case 'C':
                    return 10;
                case 'N':
                case 'F':
                    return 19;
                case 'D':
                    return 7;
                case 'L':
                    return 11;
                default:
                    return 0;
            }
        }
    }
}
