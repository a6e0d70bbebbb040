using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Keywords
{
    //This class is expecting the below json format
    //{
    //  "Parts": [
    //    {
    //      "@type": "PartContent",
    //      "Name": "keywordOut",
    //      "Body": "PIPE\n              TAGNAME(DA12,ENTYPE(0)) HEIGHT(0.0M) DIA(5.272IN) DID(5.272IN);\nSLOPE TAGNAME(DA12) GMAX(18.0FT)\n  \n  0.0M   (DZ00) BGNX(0.0M) BGNY(0.0M) BGNZ(0.0M) (TH00) CLEV(0.0DGR) CAZI(0.0DGR) ENDX(53.41266DM) ENDY(2.19905DM) ENDZ(0.000DGR1M) (TH07) CLEV(0.000DGR0) CAZI(0.000DGR0);\n  53.41266DM   (DZ01) ENDX(3.033FT) ENDY(2.193FT) ENDZ(0.0M) (DL) LGTH(16.0FT) MD(16.0FT);\n  56.44567DM   (DZ02) ENDX(109.8HM) ENDY(3.173DM) ENDZ(4.0453DM) (TH02) CLEV(73.9DGR) CAZI(60.0DGR) (DL(0.0H3M1DGR)) LGTH(36.09567DM) MD(52.09567DM);\n  92.54134DM   (DZ04) ENDX(111.8HM) ENDY(8.253HM) ENDZ(7.0453HM) (TH02) CLEV(60.0DGR) CAZI(60.0DGR) (DL(0.00M3620299DGRM)) LGTH(36.09567DM) MD(88.1466DM);\nEND;\n"
    //    },
    //    {
    //      "@type": "PartContent",
    //      "Name": "PIPE_QCdoutput.pst",
    //      "Body": "#WELGEOM                           000001         000001  35                  TAGNAME_DA12             0.250   0.000   0.000      1   0.000      2   0.000          0MPL-IPR                     0.000   0.000   0.000      0MPL-VLP                     0.000   0.000   0.000      0VLP-GLIr                    0.000   0.000   0.000      0IPRVLP_DA1a                 0.000   0.000   0.000      0      0\n    7.851818e+000 \n          \n MD         TVD               X              Y                  Q          DIA         XSECT             VEL                                    TMPR             TMPER               VISG            DENG              PRESS          HOLDUP              HOLDUPL               VISL            VELM            DENL              DENM              DHGRD            GVF                GLR                GOR               WGR               DP1              DP2                   DP            DPLIQ           DPTOT               REGIME             TWTR              QOUTW            QOILW              QGASOUTW          QLIQOUTW        QALIQOUTW          QAOILOUTW            QAGASOUTW             KEYLINE          CAPH              XLOC               YLOC                 NU                ALFAT               REY                   BETA0               TWIN                 EFF                  JGAS                 JLIQ              QAGASINA              QOILINA          QWTRINA             QGASINA            QLIQINA          QALIQINA              QAOILINA              QAGASINA             HOLDUPL              PRESL               NWTR          ROP         WOB         RPM      NU_OIL       NU_WATER      NU_TEMP       DP1B            DP2B              TM2NFLX       GAPCOEFF            HFILM           HALO1             HALO2           WTRFRLIQ      OILFRLIQ      GASFRLIQ             PATMOS             JPWELL                RPLOT               ODTUBG          ODCASG       ODLINER        CSGSIZE       OILFRMIX        WTRFRMIX        GASFRMIX        OILFRM1       WTRFRM1       GASFRM1         QLMIX_1       QOILIN_1         QWATIN_1      QGINJ_1      QOILV_1       QWATERV_1    QGASV_1           QOILINT_1       RES_U_1        INJ_TYPE_1        CHK_LNG_1         CHK_BORE_1         XSQ_1          YSQ_1          ZSQ_1 ZDV_1       INVLNG_1        INVID_1     VOL_1 NAME_QCD_1 QAOINTCV_1  QLIQINTCV_1   QOILINTCV_1  QWTRINTCV_1   QGASINTCV_1  QAGINTCV_1   QALINTCV_1     FDENL_1          FDENG_1         QLMIX_2    QOILIN_2     QWATIN_2   QGINJ_2    QOILV_2    QWATERV_2   QGASV_2     QOILINT_2          RES_U_2        INJ_TYPE_2        CHK_LNG_2         CHK_BORE_2         XSQ_2          YSQ_2          ZSQ_2         ZDV_2        INVLNG_2         INVID_2    VOL_2    NAME_QCD_2   QAOINTCV_2       QLIQINTCV_2  QOILINTCV_2  QWTRINTCV_2  QGASINTCV_2  QAGINTCV_2   QALINTCV_2     FDENL_2         FDENG_2\n    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    5.300001e+001    5.300001e+001    1.048280e-002    1.382001e+001    1.851000e+003    0.000000e+000    1.000000e+000    1.011800e-003    0.000000e+000    2.462060e+001    1.616990e+003    0.000000e+000    1.382001e+001    1.000000e+000    5.621050e+004    1.200000e-001    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    2.565700e+002    3.043730e+002    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    3.043730e+002    6.748210e+002    0.000000e+000    0.000000e+000    5.631400e+002    0.000000e+000    4.881540e+001    9.999999e-001    4.202150e+001    4.057260e+001    5.348810e+002    9.999999e-001    1.505293e-001    3.799998e+002    9.999999e-001    9.999999e-001    9.999999e-001    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000 0.000000e+000  1.000000e-001  2.000000e-001  2.000000e-001  0.000000e+000    1.000000e+000    1.000000e+000    1.000000e+000            4.202150e+001    4.057260e+001    1.000000e+000    1.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    5.348810e+002    1.000000e+000    0.000000e+000    0.000000e+000    7.930738e+001    4.099999e+001    7.930738e+001    7.930738e+001    7.930738e+001    4.099999e+001    0.000000e+000    0.000000e+000  7.930738e+001  6.599600e-003  9.780558e+001 1.200000e-001 1.025406e+002    9.104521e+001 1.014139e+001    4.272266e+000 1.025406e+002    9.104521e+001 1.014139e+001    0.000000e+000    0.000000e+000 0.000000e+000  1.000000e-004   0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    1.000000e+000     1.000000e+000    0.000000e+000    0.000000e+000 0.000000e+000  1.000000e-001  2.000000e-001  2.000000e-001  0.000000e+000    1.000000e+000    1.000000e+000    1.000000e+000   \n    3.043730e+002    2.524690e+002    2.032360e+001    2.321110e+000    4.540000e-001    2.422700e+000    5.073604e+001    2.392980e+000    8.951448e+001    5.400001e+001    5.500001e+001    8.786968e-003    1.716235e+001    1.800000e+003    0.000000e+000    1.000000e+000    9.655300e-004    2.304754e+000    2.488010e+001    1.480000e+003    0.000000e+000    1.717001e+001    1.000000e+000    5.507214e+004    9.999999e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    4.540000e-001    9.999999e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    9.999999e+000    2.000000e+001    0.000000e+000    0.000000e+000    9.999999e+000    2.000000e-001    6.788570e+001    1.648525e+000    4.540030e+001    7.368820e+001    3.511280e+002    1.004300e+000    1.908593e-001    1.000000e+000    1.025646e+000    1.316204e+000    1.768967e+000    7.973701e+000    9.906402e+001    1.404432e+002    1.188160e+004    0.000000e+000    4.540000e-001    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    9.999000e+000    2.500000e+001    1.800000e+005 0.000000e+000  2.000000e-001  2.300000e-001  2.300000e-001  0.000000e+000    2.000000e+001    9.999999e+005    2.000000e+000            4.540000e+003    1.600000e+003    0.000000e+000    0.000000e+000    9.999999e-003    3.000000e-003    1.100000e-002    2.950087e+002    2.423182e+002    0.000000e+000    0.000000e+000    7.933466e+001    9.101843e+001    7.933466e+001    7.933466e+001    7.933466e+001    9.101843e+001    0.000000e+000    0.000000e+000  7.933466e+001  2.374515e-003  9.789234e+001 4.545454e+005 1.047328e+005    9.104508e+001 1.014076e+001    4.277586e+000 1.047328e+005    9.104508e+001 1.014076e+001    0.000000e+000    0.000000e+000 0.000000e+000  1.000000e-004   0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    1.000000e+000     1.000000e+000    0.000000e+000    0.000000e+000 0.000000e+000  1.000000e-001  2.300000e-001  2.300000e-001  0.000000e+000    2.000000e+001    9.999999e+005    2.000000e+000   \n    5.147660e+001    4.350250e+001    2.908020e+001    2.888230e+001    9.284455e+001    3.815000e+000    1.763482e+002    2.899260e+000    5.416322e+004    1.340517e+202    1.340517e+202    6.633977e-003    1.088149e+002    1.300001e+003    0.000000e+000    1.000000e+000    1.171282e-003    1.616242e+002    2.376160e+001    2.500000e+003    9.999999e-001    2.787921e+001    1.000000e+000    5.605908e+004    2.000000e+001    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    2.000000e+001    1.611662e+002    2.280000e-001    2.856000e-001    5.051000e+000    0.000000e+000    1.327900e+000    1.634662e+002    4.875467e+002    1.000000e+000    0.000000e+000    2.105824e+002    1.800000e-001    3.059867e+001    9.797441e-001    1.743497e+001    3.386990e+001    2.562757e+002    9.999999e-001    1.345500e-001    5.399991e+002    9.999999e-001    9.999999e-001    7.997001e-001    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000 0.000000e+000  1.000000e-001  2.000000e-001  2.000000e-001  0.000000e+000    1.000000e+000    1.000000e+000    1.000000e+000 1.340517e+202\n    4.540000e+001    3.061590e+001    5.056190e+001    5.371030e+001    1.597000e-002    7.874000e+000    2.238000e+001    1.308854e-002   -2.833992e+003    1.340517e+202    1.340517e+202    9.999999e+004    1.668999e-010    3.900001e+001    1.000000e+000    1.000000e+000    9.797000e-004    0.000000e+000    9.807800e+001    9.999999e-001    0.000000e+000    9.999999e-001    1.000000e+000    5.603845e+004    2.000003e+023    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    9.999999e-001    2.000003e+023    1.597000e-002    7.874000e+003    5.051000e+000    0.000000e+000    5.762400e-002    2.000003e+023    5.128240e+022    1.000000e+000    0.000000e+000    4.235130e+021    1.895937e-001    2.926374e+000    4.755415e+001    1.382333e+001    4.431616e+001    1.029801e+002    9.795759e-001    7.729001e-001    3.386956e+003    9.844611e-001    9.999999e-001    8.042001e-001    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000    0.000000e+000 0.000000e+000  1.000000e-001  2.000000e-001  2.000000e-001  0.000000e+000    1.000000e+000    1.000000e+000    1.000000e+000 1.340517e+202\n"
    //    }
    //  ]
    //}  
    internal class ClientKeywordFiles : IKeywordFile
    {
        /// <summary>
        /// Builds one keyword file from a single element of the "Parts" array. The json argument
        /// must not be null; the Preconditions check fails before any field is read.
        /// </summary>
        public ClientKeywordFiles(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, "json");

            // Each value is read by its exact key, so a renamed key on the server leaves the
            // property unset or fails, depending on what Get does with a missing token.
            Name = json.Get<string>("Name");
            Body = json.Get<string>("Body");
            // "Content-Type" does not appear in the sample part above, so ContentType may come
            // back empty for replies shaped like that sample.
            ContentType = json.Get<string>("Content-Type");
        }

        public String Name { get; private set; }
        public String Body { get; private set; }
        public String ContentType { get; private set; }
    }

    //This class is expecting the below json format
    //{
    //  "KeywordInfo": [
    //    {
    //      "@type": "NetworkKeywordInfo",
    //      "Uid": 0,
    //      "EngineKeyword": "PIPE_QC",
    //      "EngineLabel": "TAGNAME_DA02",
    //      "BranchName": "N-3PHASE",
    //      "InvolvedEntity": {
    //        "@id": "ParentBranch:TAGNAME_DA02",
    //        "@type": "ParentBranch"
    //      }
    //    },
    //    {
    //      "@type": "NetworkKeywordInfo",
    //      "Uid": 0,
    //      "EngineKeyword": "PIPE_QC",
    //      "EngineLabel": "TAGNAME_DA01",
    //      "BranchName": "N-3PHASE",
    //      "InvolvedEntity": {
    //        "@id": "Segment:TAGNAME_DA01",
    //        "@type": "Segment"
    //      }
    //    }
    //  ]
    internal class ClientKeywordInfo : IKeywordInfo
    {
        /// <summary>
        /// Builds one entry from a single element of the "KeywordInfo" array. Uid is read as an
        /// int, so a non-numeric Uid in the reply fails here rather than later.
        /// </summary>
        public ClientKeywordInfo(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, "json");

            Uid = json.Get<int>("Uid");
            EngineKeyword = json.Get<string>("EngineKeyword");
            EngineLabel = json.Get<string>("EngineLabel");
            BranchName = json.Get<string>("BranchName");

            // InvolvedEntity is read with no TokenExists check, so every keyword info element must
            // carry an "InvolvedEntity" object with an "@id" string.
            IJsonMapFacade involvedEntity = json.Get("InvolvedEntity");
            string id = involvedEntity.Get<string>("@id");
            // The id is kept as a relative Uri, for example "Segment:TAGNAME_DA01". It is the same
            // kind of key that ConstructResponse uses for the well curve map, so the two can be
            // matched by Uri.
            InvolvedEntity = new Uri(id, UriKind.Relative);
        }

        public int Uid { get; private set; }
        public String EngineKeyword { get; private set; }
        public String EngineLabel { get; private set; }
        public String BranchName { get; private set; }
        public Uri InvolvedEntity { get; private set; }
    }

    /// <summary>
    /// Requests network keyword files and their metadata. One instance serves both the
    /// keyword-specific path and the general "$Keywords" path.
    /// </summary>
    internal class KeywordsResource : ResourceBase<INetworkKeywordResponse>
    {
        private Uri _operationUri;
        private HttpContent _requestBody;

        public KeywordsResource(INetworkFacade networkFacade, Uri operationUri, HttpContent body) : base(networkFacade)
        {
            //When this is created from the CasingTubing class, the operationUri will have the keyword in it. Eg: PIPE_QC. But when this is created
            //from the Keywords class, the operationUri will not have the keyword. Eg: $Keywords. In that case we will remove $Keywords from the
            //uri. In case of $Keywords we dont have the list of things that the keywords uri supports. So will will let the server deal with that.
            if (operationUri.ToString().Contains("$Keywords"))
            {
                // Only the "$Keywords" text is removed. Any slashes or separators around it stay,
                // so a uri of "a/$Keywords" becomes "a/". The new Uri is always relative, whatever
                // kind the incoming uri was.
                operationUri = new Uri(operationUri.ToString().Replace("$Keywords",""), UriKind.Relative);
            }
            // operationUri must not be null, because ToString is called on it above before this
            // assignment.
            _operationUri = operationUri;
            _requestBody = body;
        }

        protected override HttpContent RequestContent
        {
            get
            {
                return _requestBody;
            }
        }

        protected override Uri ResourcePersistentIdentifier
        {
            get
            {
                return ServerProtocol.NetKeywordsId;
            }
        }

        /// <summary>
        /// The presence of a body decides the operation. With a body the POST operation id is used;
        /// with a null body the plain keyword operation id is used. RequestContent and this
        /// property therefore must stay consistent.
        /// </summary>
        protected override Uri OperationPersistentIdentifier
        {
            get
            {
                if (_requestBody != null)
                {
                    return ServerProtocol.NetworkKeywordPostOperationPersistentId;
                }
                return ServerProtocol.NetworkKeywordOperationPersistentId;
            }
        }

        protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
        {
            // The stored operation uri, after any "$Keywords" removal, is merged into the resource
            // url proposed by the base class.
            Uri uriWithOperation = InjectQueryInResourceUrlHelper(proposedResourceUrl, _operationUri, status);

            return uriWithOperation;
        }

        protected override IStrictOption<INetworkKeywordResponse> ConstructResponse(
            IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            // "Parts" and "KeywordInfo" are read without a TokenExists check, so both keys are
            // required in every reply. Only "WellCurvesPstContent" is optional.
            IJsonMapFacade parts = responseContent.Get("Parts");
            IJsonMapFacade keywordInfo = responseContent.Get("KeywordInfo");
            // Select is lazy, so no ClientKeywordInfo or ClientKeywordFiles is built here. Each
            // enumeration of the response properties re-runs the constructors over the JSON, and a
            // malformed element surfaces only when it is enumerated, not inside this method.
            IEnumerable<ClientKeywordInfo> keywordInformation = keywordInfo.Enumerate().Select(element => new ClientKeywordInfo(element));
            IEnumerable<ClientKeywordFiles> files = parts.Enumerate().Select(element => new ClientKeywordFiles(element));
            Dictionary<Uri, string> wellCurveMap = new Dictionary<Uri, string>();
            INetworkKeywordResponse response;

            // When the key is absent the map stays empty rather than null, so callers can look up
            // entries without a null check.
            if (responseContent.TokenExists("WellCurvesPstContent"))
            {
                IJsonMapFacade map = responseContent.Get("WellCurvesPstContent");
                foreach (IJsonMapFacade element in map.Enumerate())
                { 
                    IJsonMapFacade involvedEntity =  element.Get("InvolvedEntity");
                    string id = involvedEntity.Get<string>("@id");
                    Uri wellTraceID = new Uri(id, UriKind.Relative);
                    // Indexer assignment rather than Add, so a duplicate "@id" keeps the last
                    // Content value instead of throwing.
                    wellCurveMap[wellTraceID] = element.Get<string>("Content");
                }
            }
           
            // metadata.BaseUri is passed through unchanged, so relative InvolvedEntity uris can be
            // resolved against it by callers.
            response = new NetworkKeywordResponse(metadata.BaseUri, files, keywordInformation,wellCurveMap);

            return StrictOption.Some<INetworkKeywordResponse>(response);
        }
    }

    /// <summary>
    /// Holds the parsed reply. KeywordFiles and KeywordInfo are the lazy sequences built in
    /// ConstructResponse and are not materialized into lists.
    /// </summary>
    internal class NetworkKeywordResponse : INetworkKeywordResponse
    {
        public Uri BaseUri { get; private set; }
        public IEnumerable<IKeywordInfo> KeywordInfo { get; private set; }
        public IEnumerable<IKeywordFile> KeywordFiles { get; private set; }

        public Dictionary<Uri, String> WellCurvesPstContentMap  { get; private set; }

        public NetworkKeywordResponse(Uri baseUri, IEnumerable<IKeywordFile> files, IEnumerable<IKeywordInfo> keywordInfo, Dictionary<Uri, String> wellCurvePstMap )
        {
            KeywordFiles = files;
            KeywordInfo = keywordInfo;
            BaseUri = baseUri;
            WellCurvesPstContentMap = wellCurvePstMap;
        }
    }
}
