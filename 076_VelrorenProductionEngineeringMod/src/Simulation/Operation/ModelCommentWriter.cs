using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Writes where an operation's input comes from (the model's name and file) into the head of
    /// the input: as comment lines ("!") or as metadata lines ("#[METADATA:...]"); level is the
    /// indent of the lines.
    /// </summary>
    internal static class ModelCommentWriter
    {
        public static void Append(Model model, StringBuilder sb, int level)
        {
            var indent = new string(' ', level);
            sb.AppendLine("!" + indent + "Model: " + model.Name);
            if (!string.IsNullOrWhiteSpace(model.ProjectFullPath))
            {
                sb.AppendLine("!" + indent + "File: " + model.ProjectFullPath);
            }
        }
    }

    /// <inheritdoc cref="ModelCommentWriter"/>
    internal static class ModelMetadataWriter
    {
        public static void Append(Model model, StringBuilder sb, int level)
        {
            var indent = new string(' ', level);
            sb.AppendLine("#[METADATA:" + indent + "MODEL " + model.Name + "]");
            if (!string.IsNullOrWhiteSpace(model.ProjectFullPath))
            {
                sb.AppendLine("#[METADATA:" + indent + "MODEL_FILE " + model.ProjectFullPath + "]");
            }
        }
    }
}
