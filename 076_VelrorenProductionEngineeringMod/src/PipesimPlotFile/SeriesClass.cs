using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile
{
    /// <summary>
    /// Класс описания серии значений
    /// </summary>
    public class SeriesClass
    {
        /// <summary>
        /// Типы линий
        /// </summary>
        public enum LineFormatEnum
        {
            /// <summary>
            /// Сплошная
            /// </summary>
            // ReSharper disable once InconsistentNaming
            Cont,

            /// <summary> 
            /// Точками
            /// </summary>
            Dot,

            /// <summary> 
            /// Черточками
            /// </summary>
            Dash,

            /// <summary> 
            /// Штрихпунктирная
            /// </summary>
            DotDash,

            /// <summary> 
            /// Толстая
            /// </summary>
            Thick,

            /// <summary>
            /// Очень толстая
            /// </summary>
            Vthick,

            /// <summary> 
            /// Отсутствует
            /// </summary>
            Absent,
            Custom,
            Point,
            Spline,
            ThickerLine,
            Dashed = Dash,
            Dotted = Dot,
            Line = Cont,
            Solid = Cont,
            None = Absent,
            ThickLine = Thick,
            VeryThickLine = Vthick,
        };

        public enum SymbolFormatEnum
        {
            /// <summary> 
            /// Нормальные
            /// </summary>
            Normal,

            /// <summary> 
            /// Крупные
            /// </summary>
            Large,

            /// <summary> 
            /// Мелкие
            /// </summary>
            Small,

            /// <summary> 
            /// Точки
            /// </summary>
            Dot,

            /// <summary> 
            /// Отсутствуют
            /// </summary>
            None,
            Ball,
            Clear,
            Cross,
            GreaterThan,
            Plus,
            X,
        };

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="chartType">Тип графика</param>
        public SeriesClass(ChartTypeEnum chartType)
        {
            Color = "gray";
            MarkerType = MarkerFormatEnum.None;
            ChartType = chartType;
        }

        /// <summary>
        /// Конструктор, осуществляющий создание SeriesClass на основе другого
        /// </summary>
        /// <param name="src"> Базовый SeriesClass </param>
        public SeriesClass(SeriesClass src)
        {
            Scale = src.Scale;
            Title = src.Title;
            HeadProperties = new CHead(src.HeadProperties);
            LineType = src.LineType;
            SymbolType = src.SymbolType;
            MarkerType = src.MarkerType;
            IsDefaultX = src.IsDefaultX;
            IsDefaultY = src.IsDefaultY;
            Color = src.Color;
            ChartType = src.ChartType;
            this.values = src.Values.ToList();
        }

        /// <summary>
        /// Масштабируемая
        /// </summary>
        public bool Scale { get; set; }

        /// <summary>
        /// Имя
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Свойства
        /// </summary>
        public CHead HeadProperties { get; set; }

        /// <summary>
        /// Линия
        /// </summary>
        public LineFormatEnum LineType { get; set; }

        /// <summary>
        /// Символы
        /// </summary>
        public SymbolFormatEnum SymbolType { get; set; }

        /// <summary>
        /// Маркеры
        /// </summary>
        public MarkerFormatEnum MarkerType { get; set; }

        /// <summary>
        /// По умолчанию по X
        /// </summary>
        public bool IsDefaultX { get; set; }

        /// <summary>
        /// По умолчанию по Y
        /// </summary>
        public bool IsDefaultY { get; set; }

        /// <summary>
        /// Цвет
        /// </summary>
        public string Color { get; set; }

        public ChartTypeEnum ChartType { get; }

        /// <summary>
        /// Список значений
        /// </summary>
        public List<double> Values => values;

        /// <summary>
        /// Установить формат линии
        /// </summary>
        /// <param name="f">Формат</param>
        public void SetLineFormat(string f)
        {
            // преобразуем строку f в значение элемента перечисления котоаря будет присвоена
            // переменной LineType. 
            //
            // пускай f="dot". тогда преобразование вернет LineType=LineFormatEnum.Dot; вуаля!
            //
            f = f.Trim().ToUpper(); // сначала необходимо привести строку к единственному 
                                    //регистру, т.к. перечисляемые типы чувствительны к регистру ;)

            // проверяем, есть ли строка f среди ключей словаря
            // если такая строка есть в словаре (а она должное быть), то переменной LineType
            // присваивается соответствующее перечисляемое значение
            if (lineFormats.ContainsKey(f))
                LineType = lineFormats[f];
            // иначе не обрабатывается, поэтому LineType останется тем же, каким был до вызова
            // данной функции
        }

        /// <summary>
        /// Установить формат символа
        /// </summary>
        /// <param name="f">Формат</param>
        public void SetSymbolFormat(string f)
        {
            f = f.Trim().ToUpper();
            if (symbolFormats.ContainsKey(f))
                SymbolType = symbolFormats[f];
        }

        /// <summary>
        /// Установить формат маркера
        /// </summary>
        /// <param name="f">Формат</param>
        public void SetMarkerFormat(string f)
        {
            f = f.Trim().ToUpper();
            if (markerFormats.ContainsKey(f))
                MarkerType = markerFormats[f];
        }

        /// <summary>
        /// Установить значения
        /// </summary>
        public void SetValues(IEnumerable<double> data)
        {
            values.AddRange(data);
        }

        /// <summary>
        /// Конвертировать в СИ
        /// </summary>
        public void ConvertValuesToSI()
        {
            if (!PlotParser.ConvertToSi)
                return;
            for (var i = 0; i < values.Count; i++)
            {
                if (double.IsNaN(values[i])) continue;
                values[i] = values[i] * HeadProperties.Mult + HeadProperties.Add;
            }
        }

        /// <summary>
        /// Установить свойства графика
        /// </summary>
        /// <param name="form">Свойства</param>
        public void SetSeriesFormat(string[] form)
        {
            var i = 0;
            if (form.Length > i)
                SetLineFormat(form[i++]);
            if (form.Length > i)
                SetSymbolFormat(form[i++]);
            if (form.Length > i)
                SetMarkerFormat(form[i++]);

            if (form.Length > i)
                Color = form[i];
        }

        /// <summary>
        /// Поле Список значений
        /// </summary>
        private readonly List<double> values = new List<double>();

        /// <summary>
        /// Виды линий
        /// </summary>
        private readonly Dictionary<string, LineFormatEnum> lineFormats = new Dictionary<string, LineFormatEnum>
        {
            {"CONT", LineFormatEnum.Cont},
            {"DOT", LineFormatEnum.Dot},
            {"DASH", LineFormatEnum.Dash},
            {"DOTDASH", LineFormatEnum.DotDash},
            {"THICK", LineFormatEnum.Thick},
            {"VTHICK", LineFormatEnum.Vthick},
            {"ABSENT", LineFormatEnum.Absent}
        };

        /// <summary>
        /// Виды символов
        /// </summary>
        private readonly Dictionary<string, SymbolFormatEnum> symbolFormats = new Dictionary<string, SymbolFormatEnum>
        {
            {"NORMAL", SymbolFormatEnum.Normal},
            {"LARGE", SymbolFormatEnum.Large},
            {"SMALL", SymbolFormatEnum.Small},
            {"DOT", SymbolFormatEnum.Dot},
            {"NONE", SymbolFormatEnum.None}
        };

        /// <summary>
        /// Тип маркера
        /// </summary>
        private readonly Dictionary<string, MarkerFormatEnum> markerFormats = new Dictionary<string, MarkerFormatEnum>
        {
            {"MARK", MarkerFormatEnum.Mark},
            {"LABEL0", MarkerFormatEnum.Label0},
            {"LABELN", MarkerFormatEnum.LabelN},
        };
    }
}
