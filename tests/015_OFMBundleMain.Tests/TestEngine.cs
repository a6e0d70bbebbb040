using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace OFMBundleMain.Tests
{
    /// <summary>
    /// The native engine's side of the interface that BootstrapperCore's Engine wraps, as far as
    /// these tests reach: variables, formatting (no substitution) and the log.
    /// </summary>
    internal sealed class TestEngine : IBootstrapperEngine
    {
        private const int NotFound = -2147023728;
        private const int MoreData = -2147024662;

        public readonly Dictionary<string, string> Strings = new Dictionary<string, string>();
        public readonly Dictionary<string, long> Numbers = new Dictionary<string, long>();
        public readonly Dictionary<string, long> Versions = new Dictionary<string, long>();
        public readonly List<string> Lines = new List<string>();

        public int GetVariableString(string name, IntPtr value, ref int chars)
        {
            string text;
            if (!Strings.TryGetValue(name, out text))
            {
                return NotFound;
            }

            if (text.Length + 1 > chars)
            {
                chars = text.Length + 1;
                return MoreData;
            }

            Marshal.Copy((text + "\0").ToCharArray(), 0, value, text.Length + 1);
            return 0;
        }

        public void SetVariableString(string name, IntPtr value)
        {
            Strings[name] = Marshal.PtrToStringUni(value);
        }

        public int GetVariableNumeric(string name, out long value)
        {
            return Numbers.TryGetValue(name, out value) ? 0 : NotFound;
        }

        public void SetVariableNumeric(string name, long value)
        {
            Numbers[name] = value;
        }

        public int GetVariableVersion(string name, out long value)
        {
            return Versions.TryGetValue(name, out value) ? 0 : NotFound;
        }

        public void SetVariableVersion(string name, long value)
        {
            Versions[name] = value;
        }

        public int FormatString(string input, StringBuilder output, ref int chars)
        {
            if (input.Length + 1 > chars)
            {
                chars = input.Length + 1;
                return MoreData;
            }

            output.Append(input);
            return 0;
        }

        public void Log(LogLevel level, string message)
        {
            Lines.Add(message);
        }

        public void Apply(IntPtr hwndParent) => throw new NotSupportedException();
        public void CloseSplashScreen() => throw new NotSupportedException();
        public void Detect(IntPtr hwndParent) => throw new NotSupportedException();
        public int Elevate(IntPtr hwndParent) => throw new NotSupportedException();
        public int EscapeString(string input, StringBuilder output, ref int chars) => throw new NotSupportedException();
        public void EvaluateCondition(string condition, out bool result) => throw new NotSupportedException();
        public void GetPackageCount(out int count) => throw new NotSupportedException();
        public void LaunchApprovedExe(IntPtr hwndParent, string id, string arguments, int timeout) => throw new NotSupportedException();
        public void Plan(LaunchAction action) => throw new NotSupportedException();
        public void Quit(int exitCode) => throw new NotSupportedException();
        public void SendEmbeddedError(int errorCode, string message, int uiHint, out int result) => throw new NotSupportedException();
        public void SendEmbeddedProgress(int progress, int overall, out int result) => throw new NotSupportedException();
        public void SetDownloadSource(string packageOrContainerId, string payloadId, string url, string user, string password) => throw new NotSupportedException();
        public void SetLocalSource(string packageOrContainerId, string payloadId, string path) => throw new NotSupportedException();
        public void SetUpdate(string localSource, string downloadSource, long size, UpdateHashType hashType, byte[] hash, int hashSize) => throw new NotSupportedException();
    }
}
