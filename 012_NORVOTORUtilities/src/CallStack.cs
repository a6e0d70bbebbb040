/*
 * Captures the call stack when constructed and renders it as text. Each frame shows its module,
 * type, method, parameter types and names, and the source file and line when debug symbols exist.
 * A frame counts as external when its assembly lies outside this library's folder or when it fails
 * the namespace filters. Each run of external frames collapses into one "[External code]" line,
 * except a leading run, which is dropped. The filter properties are read only in ToString, so they
 * can be set after construction.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Text;

namespace NORVOTOR.Utilities
{
    //--------------------------------------------------------------------------
    public class CallStack
    {
        private StackTrace _callStack;
        private string[] _validAssemblyPaths;

        //----------------------------------------------------------------------
        public CallStack(int skipFrames = 0)
        {
            // One extra frame is skipped so the constructor itself is left out; with skipFrames 0
            // the trace starts at the code that called new CallStack.
            skipFrames++;
            // Asking for file info gives file names and line numbers, but these are available only
            // where debug symbols exist.
            _callStack = new StackTrace(skipFrames, fNeedFileInfo: true);

            LocalAssembliesOnly = true;
            // Only the folder holding the assembly of this class counts as local, so assemblies
            // loaded from any other folder are external while LocalAssembliesOnly is true.
            _validAssemblyPaths = new string[] { 
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) 
            };
        }

        //----------------------------------------------------------------------
        public string[] AllowedNamespaces { get; set; }
        /// <summary>
        /// Both namespace lists match by prefix, and a null or empty list disables that filter.
        /// </summary>
        public string[] ExcludedNamespaces { get; set; }
        public bool LocalAssembliesOnly { get; set; }

        //----------------------------------------------------------------------
        public override string ToString()
        {
            StringBuilder callStackText = new StringBuilder();
            try
            {
                bool firstPass = true;
                bool firstFrame = true;
                foreach (var frame in _callStack.GetFrames())
                {
                    string frameDetails = null;
                    if (!IsExternal(frame))
                    {
                        frameDetails = GetFrameDetails(frame);
                        firstPass = false;
                    }
                    else
                    {
                        // External frames print a marker only after a shown frame, and setting
                        // firstPass suppresses the rest of the run. The frame sequence internal,
                        // external, external, internal prints as three lines.
                        if (!firstPass) frameDetails = "[External code]";
                        firstPass = true;
                    }
                    if (frameDetails != null)
                    {
                        // Line breaks go between entries only, so there is none at the end.
                        if (!firstFrame) callStackText.AppendLine();
                        callStackText.Append(frameDetails);
                        firstFrame = false;
                    }
                }
            }
            catch (Exception)
            {
            }
            // If anything throws, the text built so far is returned.
            return callStackText.ToString();
        }
        //----------------------------------------------------------------------
        private bool IsExternal(StackFrame frame)
        {
            try
            {
                MethodBase method = frame.GetMethod();
                if (LocalAssembliesOnly)
                {
                    // Folders are compared as exact strings, so differences in letter case or a
                    // trailing separator make a frame external.
                    string assembly = Path.GetDirectoryName(method.Module.Assembly.Location);
                    if (!_validAssemblyPaths.Contains(assembly))
                    {
                        return true;
                    }
                }
                // Namespace filters apply only to methods that have a declaring type.
                if (IsManaged(method))
                {
                    if (null != AllowedNamespaces && AllowedNamespaces.Length > 0)
                    {
                        bool found = false;
                        // A type in the global namespace has a null Namespace. The StartsWith call
                        // then throws, the catch below handles it, and the frame counts as
                        // external.
                        string @namespace = method.DeclaringType.Namespace;
                        foreach (var allowedNamespace in AllowedNamespaces)
                        {
                            // Matching by prefix means "App" allows both "App.Core" and
                            // "AppTools".
                            if (@namespace.StartsWith(allowedNamespace))
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found) return true;
                    }
                    if (null != ExcludedNamespaces && ExcludedNamespaces.Length > 0)
                    {
                        // Here found means the frame is kept, and any prefix match flips it to
                        // false so the frame becomes external.
                        bool found = true;
                        string @namespace = method.DeclaringType.Namespace;
                        foreach (var excludedNamespace in ExcludedNamespaces)
                        {
                            if (@namespace.StartsWith(excludedNamespace))
                            {
                                found = false;
                                break;
                            }
                        }
                        if (!found) return true;
                    }
                }

            }
            catch (Exception)
            {
                // Any failure while inspecting a frame marks it external, so it is hidden or
                // collapsed instead of stopping the output.
                return true;
            }
            return false;
        }
        //----------------------------------------------------------------------
        private static string GetFrameDetails(StackFrame frame)
        {
            StringBuilder frameText = new StringBuilder();
            try
            {
                MethodBase method = frame.GetMethod();
                // The module's text form is followed by "!", before the type and method names.
                frameText.Append(method.Module + "!");
                if (IsManaged(method))
                {
                    frameText.Append(method.DeclaringType.ToString());
                    frameText.Append(".");
                }
                frameText.Append(method.Name);
                ParameterInfo[] parameters = method.GetParameters();
                frameText.Append("(");
                int counter = 0;
                foreach (var parameter in parameters)
                {
                    if (counter > 0) frameText.Append(", ");
                    // Parameter types use their short names without namespace, as in "String
                    // value".
                    frameText.Append(parameter.ParameterType.Name);
                    frameText.Append(" ");
                    frameText.Append(parameter.Name);
                    counter++;
                }
                frameText.Append(")");
                string fileName = frame.GetFileName();
                if (!String.IsNullOrEmpty(fileName))
                {
                    frameText.Append(" in ");
                    frameText.Append(fileName);
                    int lineNumber = frame.GetFileLineNumber();
                    // A line number of 0 means unknown, so only the file name is shown.
                    if (lineNumber > 0)
                    {
                        frameText.Append(": line ");
                        frameText.Append(lineNumber.ToString());
                    }
                }
            }
            catch
            {
            }
            // If anything throws, whatever text was built for the frame is returned.
            return frameText.ToString();
        }
        //----------------------------------------------------------------------
        private static bool IsManaged(MethodBase method)
        {
            // A method without a declaring type is printed with no type prefix and is exempt from
            // the namespace filters.
            return (null != method.DeclaringType);
        }
    }
}
