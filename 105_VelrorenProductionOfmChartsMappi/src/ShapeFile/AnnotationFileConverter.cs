/*
 * Turns annotation command text into shapes on a mapping view model. Each public entry point shows
 * a wait cursor and creates a fresh AnnotationFileParser with NoState and the view model's
 * XYFactor. It then hands the text to AnnotationToFigure, which normalizes each line and takes its
 * first token as a command. It installs the matching state on the shared Parser and lets it
 * consume the tokens. A figure is flushed to the view model through AddShapeToFile when the
 * previous command ended a figure and the current one is not a continuing "D", and once more after
 * the last line.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Input;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    public class AnnotationFileConverter
    {
        /// <summary>
        /// Command token of the previous line, checked against the current one to decide when the
        /// accumulated figure is flushed. It starts empty, which IsEndOfFigure treats as a figure
        /// end. It is never reset, so a later conversion on the same instance begins from whatever
        /// command the earlier one ended on.
        /// </summary>
        private string lastCommand = string.Empty;

        /// <summary>
        /// Gets or sets the parser.
        /// </summary>
        /// <value>
        /// The parser.
        /// </value>
        public AnnotationFileParser Parser { get; set; }

  
        /// <summary>
        /// Converts an annotation file to ShapeFile internal format
        /// </summary>
        /// <param name="mappingViewModel">The mapping view model.</param>
        /// <param name="file">The file.</param>
        public void ConvertAnnotationFileToShapeFile(MappingViewModel mappingViewModel, string file)
        {
            // The wait cursor stays for the whole read and parse. The finally block clears the
            // override even if reading the file or parsing a line throws.
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                // Each conversion gets its own parser, starting in NoState and built with the view
                // model's current XYFactor. AnnotationToFigure relies on Parser being set, so it
                // must not be called directly before one exists.
                Parser = new AnnotationFileParser(new NoState(), mappingViewModel.XYFactor);
                // File.ReadAllText loads the whole file at once and throws if it is missing or
                // unreadable. The exception reaches the caller after the cursor has been restored.
                string contents = File.ReadAllText(file);
                AnnotationToFigure(mappingViewModel, contents);
            } 
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Converts an annotation string to ShapeFile internal format
        /// </summary>
        /// <param name="mappingViewModel">The mapping view model.</param>
        /// <param name="contents">The contents.</param>
        public void ConvertAnnotationStringToShapeFile(MappingViewModel mappingViewModel, string contents)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                Parser = new AnnotationFileParser(new NoState(), mappingViewModel.XYFactor);
                AnnotationToFigure(mappingViewModel, contents);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Handle Anotation to Figure conversion processing
        /// </summary>
        /// <param name="mappingViewModel">The mapping view model.</param>
        /// <param name="contents">The contents.</param>
        public void AnnotationToFigure(MappingViewModel mappingViewModel, string contents)
        {
            // Splitting on '\n' alone handles both LF and CRLF input, because the '\r' left on
            // each line is stripped below. A trailing newline yields a final empty entry, which is
            // processed as a blank line.
            string[] lines = contents.Split('\n');

            foreach (string line in lines)
            {
                string formattedLine = line.Replace("\r", string.Empty);
                formattedLine = formattedLine.Replace("\t", " ");

                // Collapses runs of spaces, with tabs already turned into spaces, into single
                // spaces. So "M\t 10   20" becomes "M 10 20" and splits into exactly
                // {"M","10","20"}. A value cannot contain spaces, which is why the writer replaces
                // them with underscores.
                formattedLine = string.Join(" ", formattedLine.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries));
                string[] parts = formattedLine.Split(' ');
                // A blank line collapses to an empty string, so parts is {""} and command is
                // empty. It matches no case below, but through lastCommand it still counts as a
                // figure end.
                string command = parts[0];

                // Only an uppercase "D" keeps a figure open. For "M 0 0", "D 1 1", "D 2 2", "C
                // ...": the first "D" follows "M", which is not an end. The second follows "D" but
                // is itself "D". "C" follows "D" and so flushes the three-point figure. Both
                // checks here are case-sensitive, while the switch below lowercases first.
                if(IsEndOfFigure(lastCommand) && command != "D")
                {
                    Parser.AddShapeToFile(mappingViewModel);
                }

                lastCommand = command;

                // Each recognized command replaces Parser.State with a new state object and
                // immediately parses the whole token array, including the command at parts[0].
                // "map" and unrecognized commands change nothing but are still remembered in
                // lastCommand.
                switch (command.ToLower(CultureInfo.InvariantCulture))
                {
                    case "map":
                        // Ignore this command
                        break;
                    case "c":
                        // Color
                        Parser.State = new LineColorState();
                        Parser.Parse(parts);
                        break;
                    case "lt":
                        // Line type
                        Parser.State = new LineTypeState();
                        Parser.Parse(parts);
                        break;
                    case "lw":
                        // Line width
                        Parser.State = new LineWidthState();
                        Parser.Parse(parts);
                        break;
                    case "li":
                        // Line fill
                        Parser.State = new LineFillState();
                        Parser.Parse(parts);
                        break;
                    case "m":
                        // Move
                        Parser.State = new MoveState();
                        Parser.Parse(parts);
                        break;
                    case "d":
                        // Draw
                        Parser.State = new DrawState();
                        Parser.Parse(parts);
                        break;
                    case "f":
                        // Font
                        Parser.State = new FontState();
                        Parser.Parse(parts);
                        break;
                    case "fn":
                        // Font name
                        Parser.State = new FontFamily();
                        Parser.Parse(parts);
                        break;
                    case "a":
                        // Angle
                        Parser.State = new AngleState();
                        Parser.Parse(parts);
                        break;
                    case "s":
                        //  Font Size
                        Parser.State = new FontSizeState();
                        Parser.Parse(parts);
                        break;
                    case "j":
                        // Justification
                        Parser.State = new JustificationState();
                        Parser.Parse(parts);
                        break;
                    case "t":
                        // Text
                        Parser.State = new TextState();
                        Parser.Parse(parts);
                        break;
                    case "oc":
                        // Outline color
                        Parser.State = new OutlineLineColorState();
                        Parser.Parse(parts);
                        break;
                    case "b":
                        // Box
                        Parser.State = new BoxState();
                        Parser.Parse(parts);
                        break;
                    case "e":
                        // Ellipse
                        Parser.State = new EllipseState();
                        Parser.Parse(parts);
                        break;
                    case "l":
                        // Line
                        Parser.State = new LineState();
                        Parser.Parse(parts);
                        break;
                    case "p":
                        // Point
                        Parser.State = new PointState();
                        Parser.Parse(parts);
                        break;
                    case "pt":
                        // Point Type
                        Parser.State = new PointTypeState();
                        Parser.Parse(parts);
                        break;
                    case "ps":
                        // Point Size
                        Parser.State = new PointSizeState();
                        Parser.Parse(parts);
                        break;
                    case "arc":
                        // ArcState
                        Parser.State = new ArcState();
                        Parser.Parse(parts);
                        break;
                    case "arc2":
                        // Arc2State
                        Parser.State = new Arc2State();
                        Parser.Parse(parts);
                        break;
                    case "fw":
                        // FontWeightState
                        Parser.State = new FontWeightState();
                        Parser.Parse(parts);
                        break;
                    case "fs":
                        // FontStyleState
                        Parser.State = new FontStyleState();
                        Parser.Parse(parts);
                        break;
                }
            }

            // Flushes the last figure, since no further line exists to trigger the check at the
            // top of the loop.
            Parser.AddShapeToFile(mappingViewModel);
        }

        /// <summary>
        /// Determines whether the specified command is end of figure.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>
        ///   <c>true</c> if the specified command is end of figure; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsEndOfFigure(string command)
        {
            // Matches exact uppercase tokens only: "D", "T", "B", "L", "P", "E", "ARC" and "ARC2"
            // end a figure, while "d" or "Arc" return false.
            if (command == "D")
            {
                return true;
            }

            if (command == "T")
            {
                return true;
            }

            if (command == "B")
            {
                return true;
            }

            if (command == "L")
            {
                return true;
            }

            if (command == "P")
            {
                return true;
            }

            if (command == "E")
            {
                return true;
            }

            if (command == "ARC")
            {
                return true;
            }

            if (command == "ARC2")
            {
                return true;
            }

            // A null or empty command also ends a figure. This is the state before the first line
            // and after a blank line, so the first non-"D" line of a conversion triggers a flush.
            if (string.IsNullOrEmpty(command))
            {
                return true;
            }

            return false;
        }
    }
}
