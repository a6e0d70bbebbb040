using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile.EspCurves
{
    /// <summary>
    /// Генератор данных для перфоманс кривых ЭЦН
    /// </summary>
    public class EspCurvesHelper
    {
        /// <summary>
        /// Создание данных для перфоманс кривых ЭЦН
        /// </summary>
        public static EspPerformanceCurvesData EspPerformanceCurves(PlotParser parser, double freq)
        {
            var result = new EspPerformanceCurvesData();
            result.PopulatePerformanceCurvesData(parser, freq);
            return result;
        }

        /// <summary>
        /// Создание данных для кривых при изменении частоты вращения двигателя
        /// </summary>
        /// <param name="parser">Результаты парсинга файла</param>
        /// <param name="freq">Частота вращения еще раз</param>
        /// <param name="pumpMinFlow">Минимальный расход через насос</param>
        /// <param name="pumpMaxFlow">Максимальный расход через насос для текущей частоты</param>
        /// <param name="seriesCreator">Создатель серий линий графика, если значение null,
        /// то создается линия с параметрами по умолчанию</param>
        public static EspPerformanceCurvesData EspSpeedCurves(PlotParser parser, double freq,
                                                              double pumpMinFlow, double pumpMaxFlow,
                                                              Func<IEnumerable<SeriesClass>, ChartSeries> seriesCreator)
        {
            // создание контейнера с данными
            var result = new EspPerformanceCurvesData();

            // если создатель серий был указан, установить его
            if (seriesCreator != null)
                result.SeriesCreator = seriesCreator;

            // создание данных с указанием необходимых условий
            result.PopulateSpeedCurves(parser, freq, pumpMinFlow, pumpMaxFlow);
            return result;
        }

        /// <summary>
        /// Вытащить значение из строки названия серии данных
        /// </summary>
        /// <param name="title"> Название серии </param>
        /// <returns> Извлечённое из названия значение </returns>
        public static double GetDoubleFromTitle(string title)
        {
            // удаление все-го кроме десятичных цифр
            var t = SafeRegex.Replace(title, @"[^0-9\.,]", "", RegexOptions.None);

            // преобразование остатка в double
            double result;
            if (!double.TryParse(t, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                result = double.NaN;

            // возврат результата
            return result;
        }

        /// <summary>
        /// Найти индекс максимального КПД
        /// </summary>
        /// <param name="seriesArray">Массив данных</param>
        public static int FindMaxEffIndex(IEnumerable<SeriesClass> seriesArray)
        {
            // вытащить серию данных для КПД
            if (seriesArray == null)
            {
                NuLogger.Error("параметр \"seriesArray\" нулевой");
                return -1;
            }
            var series = seriesArray.FirstOrDefault(s => s.HeadProperties.Title.ToLower().Contains("eff"));

            // если серия не обнаружена или не в порядке, то ничего не делать
            if (series == null)
                return -1;

            // вытащить из строки названия частоту и проверить её корректность
            var freq = GetDoubleFromTitle(series.Title);
            if (DataHelper.IsNaN(freq))
                return -1;

            // теперь найти максимальный КПД
            var seriesValues = series.Values.ToArray();
            var maxEffValue = -1.0;
            var maxEffIndex = -1;
            for (var i = 0; i < seriesValues.Length; i++)
            {
                if (!(seriesValues[i] > maxEffValue))
                    continue;

                maxEffValue = seriesValues[i];
                maxEffIndex = i;
            }
            return maxEffIndex;
        }
    }
}
