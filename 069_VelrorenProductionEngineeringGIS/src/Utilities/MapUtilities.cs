using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Velroren.Ocean.Coordinates;
using Velroren.Ocean.Geometry;
using Velroren.Production.Engineering.GISNetwork.Data;
using Velroren.Production.Engineering.GISNetwork.Shape;
using Velroren.Production.Engineering.GeographicalNetwork.Views;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Common.Services;

namespace Velroren.Production.Engineering.GISNetwork.Utilities
{
    /// <summary>
    /// Classe de utilidades para gerenciamento de mapas e conversões de coordenadas geográficas.
    /// </summary>
    public static class MapUtilities
    {
        /// <summary>
        /// Serviço de CRS usado para converter data.
        /// </summary>
        public static ICoordinateService _crsService = ServiceDirectory.GetService<ICoordinateService>();

        /// <summary>
        /// Cache de sistemas de coordenadas da OceanAPI por identificador.
        /// </summary>
        private static readonly Dictionary<string, ICoordinateReferenceSystem> _crsCache = new Dictionary<string, ICoordinateReferenceSystem>();

        /// <summary>
        /// Cache de operações de coordenadas por par de sistemas.
        /// </summary>
        private static readonly Dictionary<string, ICoordinateOperation> _operationCache = new Dictionary<string, ICoordinateOperation>();

        /// <summary>
        /// Expressão regular usada para verificar se um texto é um número inteiro.
        /// </summary>
        private static readonly Regex _integerRegex = SafeRegex.Create(XorTextHelper.ApplyXor("", 53368), RegexOptions.None);

        /// <summary>
        /// Cache de sistemas de coordenadas da OceanAPI pelo nome extraído do WKT.
        /// </summary>
        private static readonly Dictionary<string, ICoordinateReferenceSystem> _wktNameCache = new Dictionary<string, ICoordinateReferenceSystem>();
        
        /// <summary>
        /// Realiza a conversão de uma figura geométrica entre diferentes sistemas de coordenadas.
        /// </summary>
        /// <param name="shape">Figura geométrica a ser convertida.</param>
        /// <param name="fromCrs">Sistema de coordenadas de origem da figura geométrica.</param>
        /// <param name="toCrs">Sistema de coordenadas destinação da figura geométrica.</param>
        /// <param name="message">Mensagem de erro em inglês, caso não seja possivel realizar a conversão.</param>
        /// <returns>Figura de geometria convertida</returns>
        public static IShape ConvertData(IShape shape, ICoordinateSystem fromCrs, ICoordinateSystem toCrs, out string message)
        {
            IShape resultShape = null;
            var shapes = new List<IShape>();
            shapes.Add(shape);
            var res = ConvertData(shapes, fromCrs, toCrs, out message);
            if (res != null && res.Count == 1)
            {
                resultShape = res[0];
            }

            return resultShape;
        }

        /// <summary>
        /// Realiza a conversão de várias figura geométrica entre diferentes sistemas de coordenadas.
        /// </summary>
        /// <param name="shapes">Lista de figura geométrica a ser convertida.</param>
        /// <param name="fromCrs">Sistema de coordenadas de origem da figura geométrica.</param>
        /// <param name="toCrs">Sistema de coordenadas destinação da figura geométrica.</param>
        /// <param name="message">Mensagem de erro em inglês, caso não seja possivel realizar a conversão.</param>
        /// <returns>Figura de geometria convertida</returns>
        public static List<IShape> ConvertData(List<IShape> shapes, ICoordinateSystem fromCrs, ICoordinateSystem toCrs, out string message)
        {
            message = null;

            ICoordinateReferenceSystem sourceCrs = GetOceanCrsFromMapCrs(fromCrs);
            if (sourceCrs == null)
            {
                return shapes;
            }

            ICoordinateReferenceSystem targetCrs = GetOceanCrsFromMapCrs(toCrs);
            if (targetCrs == null)
            {
                return shapes;
            }

            ICoordinateReferenceSystem refSourceCrs = sourceCrs.ReferenceCoordSys;
            ICoordinateReferenceSystem refTargetCrs = targetCrs.ReferenceCoordSys;

            ICoordinateOperation coordOp;
            List<IShape> resultData = new List<IShape>();

            if (refSourceCrs.AuthorityCode.Code == targetCrs.AuthorityCode.Code) // Target is the source reference CRS
            {
                coordOp = GetCrsCoordinateOperation(sourceCrs, targetCrs, out message);
                if (coordOp != null)
                {
                    foreach (IShape shape in shapes)
                    {
                        IShape resultShape = GetTransformedGis(toCrs, coordOp, shape);
                        if (resultShape != null)
                        {
                            resultData.Add(resultShape);
                        }
                    }
                }
            }
            else //Convert through the reference CRSs
            {
                List<IShape> data1 = new List<IShape>();
                List<IShape> data2 = new List<IShape>();

                if (sourceCrs.AuthorityCode.Code != refSourceCrs.AuthorityCode.Code)
                {
                    coordOp = GetCrsCoordinateOperation(sourceCrs, refSourceCrs, out message);
                    if (coordOp != null)
                    {
                        ICoordinateSystem refCrs = GetMapCrsFromOceanCrsId(refSourceCrs.AuthorityCode.Code);

                        foreach (IShape shape in shapes)
                        {
                            IShape resultShape = GetTransformedGis(refCrs, coordOp, shape);
                            if (resultShape != null)
                            {
                                data1.Add(resultShape);
                            }
                        }
                    }
                }
                else
                {
                    data1 = shapes;
                }

                coordOp = message == null ? GetCrsCoordinateOperation(refSourceCrs, refTargetCrs, out message) : null;
                if (coordOp != null)
                {
                    ICoordinateSystem refCrs = GetMapCrsFromOceanCrsId(refTargetCrs.AuthorityCode.Code);

                    foreach (IShape shape in data1)
                    {
                        IShape resultShape = GetTransformedGis(refCrs, coordOp, shape);
                        if (resultShape != null)
                        {
                            data2.Add(resultShape);
                        }
                    }
                }

                if (refTargetCrs.AuthorityCode.Code == targetCrs.AuthorityCode.Code)
                {
                    resultData = data2;
                }
                else
                {
                    coordOp = message == null ? GetCrsCoordinateOperation(refTargetCrs, targetCrs, out message) : null;
                    if (coordOp != null)
                    {
                        foreach (IShape shape in data2)
                        {
                            IShape resultShape = GetTransformedGis(toCrs, coordOp, shape);
                            if (resultShape != null)
                            {
                                resultData.Add(resultShape);
                            }
                        }
                    }
                }
            }

            if (message != null)
            {
                resultData = shapes;
            }
            return resultData;
        }

        /// <summary>
        /// Obtém o sistema de coordenadas do mapa a partir do identificador do sistema da OceanAPI.
        /// </summary>
        /// <param name="oceanCrsId">Identificador do sistema de coordenadas da OceanAPI.</param>
        /// <returns>Sistema de coordenadas do mapa; Web Mercator caso o código não seja inteiro.</returns>
        public static ICoordinateSystem GetMapCrsFromOceanCrsId(string oceanCrsId)
        {
            CoordinateSystem mapCrs = CoordinateSystem.GetWebMercator();
            string mapCrsId = GetMapCrsIdFromOceanCrsId(oceanCrsId);
            if (mapCrsId != null && IsInteger(mapCrsId))
            {
                int code = Convert.ToInt32(mapCrsId);
                mapCrs = new CoordinateSystem(code);
            }

            return mapCrs;
        }

        /// <summary>
        /// Obtém o código do sistema de coordenadas do mapa a partir do identificador da OceanAPI.
        /// </summary>
        /// <param name="oceanCrsId">Identificador do sistema de coordenadas da OceanAPI.</param>
        /// <returns>Última parte do identificador separado por ':'.</returns>
        public static string GetMapCrsIdFromOceanCrsId(string oceanCrsId)
        {
            string mapCrsId = null;
            if (oceanCrsId != null)
            {
                string[] parts = oceanCrsId.Split(':');
                int count = parts.Length;
                mapCrsId = parts[count - 1];
            }

            return mapCrsId;
        }

        /// <summary>
        /// Obtém o identificador da OceanAPI a partir do sistema de coordenadas do mapa.
        /// </summary>
        /// <param name="mapCrs">Sistema de coordenadas do mapa.</param>
        /// <param name="isCode">Indica se o identificador é um código ou um WKT.</param>
        /// <returns>Identificador do sistema de coordenadas.</returns>
        public static string GetOceanCrsIdFromMapCrs(ICoordinateSystem mapCrs, out bool isCode)
        {
            string oceanCrsId = null;
            isCode = true;
            if (mapCrs.Code > 0)
            {
                oceanCrsId = XorTextHelper.ApplyXor("", 36604) + mapCrs.Code.ToString();
            }
            else if (!string.IsNullOrEmpty(mapCrs.Wkt))
            {
                oceanCrsId = mapCrs.Wkt;
                isCode = false;
            }

            return oceanCrsId;
        }

        /// <summary>
        /// Converte um ponto do mapa em um ponto da OceanAPI.
        /// </summary>
        /// <param name="gisPoint">Ponto do mapa.</param>
        /// <returns>Ponto da OceanAPI, com Z igual a zero caso não definido.</returns>
        public static Point3 GetOceanPoint(IPoint gisPoint)
        {
            double z = gisPoint.Z;
            if (double.IsNaN(gisPoint.Z))
            {
                z = 0d;
            }

            Point3 oceanPoint = new Point3(gisPoint.X, gisPoint.Y, z);
            return oceanPoint;
        }

        /// <summary>
        /// Verifica se o texto representa um número inteiro.
        /// </summary>
        /// <param name="theValue">Texto a ser verificado.</param>
        /// <returns>Verdadeiro caso o texto seja um inteiro.</returns>
        public static bool IsInteger(string theValue)
        {
            Match match = _integerRegex.Match(theValue);
            return match.Success;
        }

        /// <summary>
        /// Registra a mensagem no log e, opcionalmente, a exibe ao usuário.
        /// </summary>
        /// <param name="severity">Severidade da mensagem.</param>
        /// <param name="message">Mensagem.</param>
        /// <param name="popup">Indica se a mensagem deve ser exibida ao usuário.</param>
        public static void ShowMessage(JournalEntrySeverity severity, string message, bool popup = false)
        {
            switch (severity)
            {
                case JournalEntrySeverity.Debug:
                    NuLogger.Debug(message);
                    if (popup)
                    {
                        IViewService viewService = ServiceDirectory.GetService<IViewService>();
                        viewService.Info(XorTextHelper.ApplyXor("", 897), message);
                        return;
                    }
                    break;
                case JournalEntrySeverity.Error:
                    NuLogger.Error(message, LogCategories.General);
                    if (popup)
                    {
                        IViewService viewService = ServiceDirectory.GetService<IViewService>();
                        viewService.Error(XorTextHelper.ApplyXor("", 43888), message, (Exception)null);
                        return;
                    }
                    break;
                case JournalEntrySeverity.Info:
                    NuLogger.Info(message, LogCategories.General);
                    if (popup)
                    {
                        IViewService viewService = ServiceDirectory.GetService<IViewService>();
                        viewService.Info(XorTextHelper.ApplyXor("", 897), message);
                        return;
                    }
                    break;
                case JournalEntrySeverity.Warning:
                    NuLogger.Warn(message, LogCategories.General);
                    if (popup)
                    {
                        IViewService viewService = ServiceDirectory.GetService<IViewService>();
                        viewService.Warn(XorTextHelper.ApplyXor("", 64088), message);
                        return;
                    }
                    break;
                default:
                    NuLogger.Info(message, LogCategories.General);
                    break;
            }
        }

        /// <summary>
        /// Converte a extensão retangular para o sistema de coordenadas de destino.
        /// </summary>
        /// <param name="crs">Sistema de coordenadas de destino.</param>
        /// <param name="crsTransform">Operação de coordenadas.</param>
        /// <param name="extent">Extensão a ser convertida.</param>
        /// <returns>Extensão convertida.</returns>
        static IExtent GetTransformedExtent(ICoordinateSystem crs, ICoordinateOperation crsTransform, IExtent extent)
        {
            IPoint upperLeft = GetTransformedPoint(crs, crsTransform, extent.UpperLeft);
            IPoint lowerRight = GetTransformedPoint(crs, crsTransform, extent.LowerRight);
            IExtent resultExtent = new Extent(upperLeft.X, lowerRight.Y, lowerRight.X, upperLeft.Y);
            resultExtent.Crs = crs;
            return resultExtent;
        }

        /// <summary>
        /// Converte o ponto para o sistema de coordenadas de destino.
        /// </summary>
        /// <param name="crs">Sistema de coordenadas de destino.</param>
        /// <param name="crsTransform">Operação de coordenadas.</param>
        /// <param name="point">Ponto a ser convertido.</param>
        /// <returns>Ponto convertido.</returns>
        static IPoint GetTransformedPoint(ICoordinateSystem crs, ICoordinateOperation crsTransform, IPoint point)
        {
            Point3 oceanPoint = GetOceanPoint(point);
            crsTransform.Convert(ref oceanPoint);
            IPoint resultPoint = point.Clone() as Point;
            resultPoint.X = oceanPoint.X;
            resultPoint.Y = oceanPoint.Y;
            resultPoint.Z = oceanPoint.Z;
            if (double.IsNaN(point.Z))
            {
                resultPoint.Z = point.Z;
            }

            resultPoint.Crs = crs;
            return resultPoint;
        }

        /// <summary>
        /// Converte o sistema de coordenadas de origem para o destino.
        /// </summary>
        /// <param name="crs">Sistema de coordenadas de destino.</param>
        /// <param name="crsTransform">Operação de coordenadas.</param>
        /// <param name="shape">Figura geométrica a ser convertida.</param>
        /// <returns>Figura geométrica convertida.</returns>
        static IShape GetTransformedGis(ICoordinateSystem crs, ICoordinateOperation crsTransform, IShape shape)
        {
            IPoint point = shape as IPoint;
            if (point != null)
            {
                return GetTransformedPoint(crs, crsTransform, point);
            }
            else
            {
                IExtent extent = shape as IExtent;
                if (extent != null)
                {
                    return GetTransformedExtent(crs, crsTransform, extent);
                }

                return null;
            }
        }

        /// <summary>
        /// Converte um sistema de coordenadas geográficas.
        /// </summary>
        /// <param name="crs">Sistema de coordenadas geográficas.</param>
        /// <returns>Sistema de coordenadas da OceanAPI.</returns>
        static ICoordinateReferenceSystem GetOceanCrsFromMapCrs(ICoordinateSystem crs)
        {
            string crsId = GetOceanCrsIdFromMapCrs(crs, out bool isCode);
            ICoordinateReferenceSystem oceanCrs = GetCoordinateReferenceSystem(crsId, isCode);
            return oceanCrs;
        }

        /// <summary>
        /// Transforma as listas de operação de cordenadas em uma operação.
        /// </summary>
        /// <param name="trList">Lista de Transformacao de Coordenadas.</param>
        /// <param name="fromCrs">Sitema de coordenadas origem.</param>
        /// <param name="toCrs">Sitema de coordenadas destino.</param>
        /// <returns>Lista de operacoes de coordenadas.</returns>
        static List<ICartographicTransform> GetSpecificCrsTransform(List<ICartographicTransform> trList, 
            ICoordinateReferenceSystem fromCrs, ICoordinateReferenceSystem toCrs)
        {
            var transList = new List<ICartographicTransform>();

            if (trList != null && trList.Count > 0)
            {
                ICartographicTransform tr = null;
                if (trList.Count == 1)
                {
                    tr = trList[0];
                }
                else
                {
                    if (fromCrs.AuthorityCode.Code == "4326" && toCrs.AuthorityCode.Code == "3857")
                    {
                        foreach (ICartographicTransform aux in trList)
                        {
                            if (aux.Name.ToLower().Contains("ellipsoid"))
                            {
                                tr = aux;
                                break;
                            }
                        }
                    }

                    if (tr == null)
                    {
                        foreach (ICartographicTransform aux in trList)
                        {
                            if (aux.Name.EndsWith("ifoss"))
                            {
                                tr = aux;
                                break;
                            }
                        }
                    }

                    if (tr == null)
                    {
                        tr = trList[0];
                    }
                }

                if (tr != null)
                {
                    transList.Add(tr);
                }
            }

            return transList;
        }

        /// <summary>
        /// Extrai o nome do sistema de coordenadas de um WKT.
        /// </summary>
        /// <param name="wkt">Texto WKT.</param>
        /// <returns>Nome em minúsculas, ou nulo caso o WKT esteja vazio.</returns>
        static string ExtractWktName(string wkt)
        {
            if (string.IsNullOrEmpty(wkt))
            {
                return null;
            }

            string[] parts = wkt.Split('"');
            return parts[1].ToLower();
        }

        /// <summary>
        /// Obtém o sistema de coordenadas da OceanAPI a partir do identificador, usando o cache.
        /// Caso não seja encontrado, usa o WGS84 e registra um aviso.
        /// </summary>
        /// <param name="crsId">Código ou WKT do sistema de coordenadas.</param>
        /// <param name="isCode">Indica se o identificador é um código.</param>
        /// <returns>Sistema de coordenadas da OceanAPI.</returns>
        static ICoordinateReferenceSystem GetCoordinateReferenceSystem(string crsId, bool isCode)
        {
            ICoordinateReferenceSystem oceanCrs;
            if (_crsCache.ContainsKey(crsId))
            {
                oceanCrs = _crsCache[crsId];
            }
            else
            {
                if (isCode)
                {
                    _crsService.GetCoordinateReferenceSystem(crsId, out oceanCrs);
                }
                else
                {
                    oceanCrs = GetCrsFromWkt(crsId);
                }

                if (oceanCrs != null)
                {
                    _crsCache[crsId] = oceanCrs;
                }
                else
                {
                    string wgs84Id = GetOceanCrsIdFromMapCrs(CoordinateSystem.GetWgs84(), out isCode);
                    _crsService.GetCoordinateReferenceSystem(wgs84Id, out oceanCrs);
                    _crsCache[crsId] = oceanCrs;
                    ShowMessage(JournalEntrySeverity.Warning, XorTextHelper.ApplyXor("", 49563) + crsId + XorTextHelper.ApplyXor("", 36200), false);
                }
            }

            return oceanCrs;
        }

        /// <summary>
        /// Procura o sistema de coordenadas da OceanAPI cujo nome coincide com o do WKT.
        /// </summary>
        /// <param name="wkt">Texto WKT.</param>
        /// <returns>Sistema de coordenadas da OceanAPI, ou nulo caso não encontrado.</returns>
        static ICoordinateReferenceSystem GetCrsFromWkt(string wkt)
        {
            ICoordinateReferenceSystem oceanCrs = null;
            string name = ExtractWktName(wkt);
            if (_wktNameCache.Count == 0)
            {
                foreach (ICoordinateReferenceSystem crs in _crsService.CoordinateReferenceSystems)
                {
                    string crsName = ExtractWktName(crs.WellKnownText);
                    if (crsName != null)
                    {
                        _wktNameCache[crsName] = crs;
                    }
                }
            }

            if (_wktNameCache.ContainsKey(name))
            {
                oceanCrs = _wktNameCache[name];
            }

            return oceanCrs;
        }

        /// <summary>
        /// Converte a extensão para Web Mercator.
        /// </summary>
        /// <param name="extent">Extensão a ser convertida.</param>
        /// <returns>Extensão em Web Mercator.</returns>
        public static IExtent GetViewportCenter(IExtent extent)
        {
            return ConvertData(extent, extent.Crs, CoordinateSystem.GetWebMercator(), out string message) as IExtent;
        }

        /// <summary>
        /// Converte a extensão de Web Mercator para o seu sistema de coordenadas.
        /// </summary>
        /// <param name="extent">Extensão a ser convertida.</param>
        /// <returns>Extensão convertida.</returns>
        public static IExtent GetViewportInDegrees(IExtent extent)
        {
            return ConvertData(extent, CoordinateSystem.GetWebMercator(), extent.Crs, out string message) as IExtent;
        }

        /// <summary>
        /// Obtém os limites do mundo em Web Mercator.
        /// </summary>
        /// <returns>Extensão do mundo em Web Mercator.</returns>
        public static IExtent GetWorldBound()
        {
            IExtent worldExtent = CoordinateSystem.GetWebMercatorExtentInDegrees();
            return ConvertData(worldExtent, worldExtent.Crs, CoordinateSystem.GetWebMercator(), out string message) as IExtent;
        }

        /// <summary>
        /// Obtém a operação de coordenadas entre dois sistemas, usando o cache.
        /// </summary>
        /// <param name="fromCrs">Sistema de coordenadas de origem.</param>
        /// <param name="toCrs">Sistema de coordenadas de destino.</param>
        /// <param name="message">Mensagem de erro, caso não seja possível criar a operação.</param>
        /// <returns>Operação de coordenadas, ou nulo em caso de erro.</returns>
        static ICoordinateOperation GetCrsCoordinateOperation(ICoordinateReferenceSystem fromCrs, ICoordinateReferenceSystem toCrs, out string message)
        {
            message = null;
            string key = fromCrs.Name + XorTextHelper.ApplyXor("", 48251) + toCrs.Name;
            if (!_operationCache.TryGetValue(key, out ICoordinateOperation coordOp))
            {
                var transforms = new List<ICartographicTransform>();
                ReturnStatus status;
                if (fromCrs.CoordinateReferenceSystemType == XorTextHelper.ApplyXor("", 37938) && toCrs.CoordinateReferenceSystemType == XorTextHelper.ApplyXor("", 37938))
                {
                    foreach (ICartographicTransform transform in _crsService.CartographicTransforms)
                    {
                        if (transform.From.Name == fromCrs.Name && transform.To.Name == toCrs.Name)
                        {
                            transforms.Add(transform);
                        }
                    }
                }

                if (transforms.Count == 0)
                {
                    status = _crsService.CreateOperation(fromCrs, toCrs, PrePostUnitConversions.None, out coordOp);
                }
                else
                {
                    List<ICartographicTransform> selected = GetSpecificCrsTransform(transforms, fromCrs, toCrs);
                    status = _crsService.CreateOperation(fromCrs, toCrs, selected, PrePostUnitConversions.None, out coordOp);
                }

                if (status != null && status.Id != ReturnStatusCode.Success)
                {
                    message = XorTextHelper.ApplyXor("", 35522) + fromCrs.Name + XorTextHelper.ApplyXor("", 11103) + toCrs.Name + XorTextHelper.ApplyXor("", 47400) + status.FullMessage;
                    coordOp = null;
                }
                else if (coordOp != null)
                {
                    _operationCache[key] = coordOp;
                }
            }

            return coordOp;
        }
    }
}
