/*
 * Holds everything generated for one operation run. This includes the input body text, keyword
 * information keyed by integer, files referenced by keywords, extra files, per-well pst contents,
 * and two request message strings. The default constructor starts with empty collections and an
 * empty body.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System.Collections.Generic;
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    public class OperationInput
    {
        private Dictionary<int, KeywordInfo> m_keywordInfoMap = new Dictionary<int, KeywordInfo>();

        private List<FileInfo> m_refrencedFiles = new List<FileInfo>();

        public Dictionary<int, KeywordInfo> KeywordInfoMap { get => m_keywordInfoMap; private set => m_keywordInfoMap = value; }

        public Dictionary<DurableId, string> WellCurvesPstContentMap { get; private set; } = new Dictionary<DurableId, string>();//associate each well with a pst content

        public List<FileInfo> RefrencedFiles { get => m_refrencedFiles; private set => m_refrencedFiles = value; }
                       
        public List<FileInfo> AdditionalOperationFiles { get; private set; } = new List<FileInfo>(); // additional files, not specified by any keyword

        public string Body { get; set; }

        public string RequestMessage { get; set; }

        public string RequestMessageX64 { get; set; }

        /// <summary>
        /// The given dictionary and list are stored by reference, so the caller and this object
        /// share them. A null argument stays null.
        /// </summary>
        public OperationInput(Dictionary<int, KeywordInfo> keywordInfoMap, List<FileInfo> refrencedFiles, string body)
        {
            KeywordInfoMap = keywordInfoMap;
            RefrencedFiles = refrencedFiles;
            Body = body;          
        }

        public OperationInput()
        {
            KeywordInfoMap = new Dictionary<int, KeywordInfo>();
            RefrencedFiles = new List<FileInfo>();
            Body = string.Empty;
        }

        public class FileInfo
        {
            /// <summary>
            /// Only the file name part of path is kept, so a path ending in "dir/a.txt" gives the
            /// name "a.txt".
            /// </summary>
            public FileInfo(string path, string body)
            {
                Name = System.IO.Path.GetFileName(path);
                Body = body;
            }

            public string Name { get; set; }

            public string Body { get; private set; }          
        }                      
    }
}
