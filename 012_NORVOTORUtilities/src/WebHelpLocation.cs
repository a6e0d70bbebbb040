using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace NORVOTOR.Utilities
{
    /// <summary>
    /// One help entry. HelpFunctions.AddWebHelpLocation creates these and keys them by Tag.
    /// </summary>
    class WebHelpLocation
    {
        public string Tag { get; set; }
        /// <summary>
        /// Candidate folders, tried in array order. Rooted entries are used as given; relative ones
        /// are resolved against the executing assembly's folder by GetHelpFolder.
        /// </summary>
        public string[] Paths { get; set; }
        public string HtmFile { get; set; }
        public string Topic { get; set; }
        /// <summary>
        /// Returns true once any folder contains HtmFile. An empty Paths array returns false.
        /// </summary>
        public bool CanShow()
        {
            foreach (var loc in Paths)
            {
                if (CanShow(loc, HtmFile))
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Returns at the first folder whose Show succeeds, so a later folder is only used when
        /// earlier ones lack the file or throw while launching.
        /// </summary>
        public bool Show(bool allowOnline = false)
        {
            foreach (var loc in Paths)
            {
                if (Show(loc, HtmFile, Topic, allowOnline))
                    return true;
            }

            return false;
        }

        private static bool CanShow(string path, string htmFile)
        {
            try
            {
                var fileName = Path.Combine(GetHelpFolder(path), htmFile);
                // Combine never yields an empty string for a non-empty folder, so in practice this
                // is an existence check. Exceptions from bad path characters fall into the catch
                // below and count as false.
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                // nothing to do here, just returns false, nothing to show
            }

            return false;
        }

        private static bool Show(string path, string htmFile, string topic, bool allowOnline = false)
        {
            try
            {
                var helpFolder = GetHelpFolder(path);

                var fileName = Path.Combine(helpFolder, htmFile);
                fileName = fileName.NormalizeDirectorySeparator('/');
                if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                    return false;

                var defaultBrowserPath = WindowsFunctions.GetDefaultBrowser();
                var useDefaultBrowser = !string.IsNullOrEmpty(defaultBrowserPath);
                var hasTopic = !string.IsNullOrEmpty(topic);
                // The browser path decides the launch form. With a browser, fileName becomes the
                // browser's argument; without one, fileName itself is opened by the shell.
                if (useDefaultBrowser)
                {
                    if (hasTopic)
                    {
                        // The topic is appended after "?#" so the browser opens the page and jumps
                        // to that topic.
                        fileName += "?#";
                        fileName += topic.NormalizeDirectorySeparator('/');
                    }

                    bool onlineHelpWorked = false;
                    if (allowOnline)
                    {
                        // Decided to really query the web server for this info on Feb 16, 2016, so we can have
                        // actual documentation paths instead of premise ones that wouldn't actually work for new
                        // help pages.
                        var helpUrl = GetUrl(fileName);
                        if (!string.IsNullOrEmpty(helpUrl)
                            && Uri.TryCreate(helpUrl, UriKind.Absolute, out var helpUri)
                            && (helpUri.Scheme == Uri.UriSchemeHttp || helpUri.Scheme == Uri.UriSchemeHttps))
                        {
                            // The URL is wrapped in quotes, and embedded quotes are encoded as
                            // %22, so it reaches the browser as a single command-line argument.
                            fileName = "\"" + helpUri.AbsoluteUri.Replace("\"", "%22") + "\"";
                            onlineHelpWorked = true;
                        }
                    }

                    if (!onlineHelpWorked)
                    {
                        // Only modify to local path contents if the web query fails, so if we have a match on the
                        // website, we let the web handle any file-create, network, or other reasons the page does not
                        // actually exist on the end users computer.
                        fileName = "\"file:///" + fileName.EncodeSpaces() + "\"";
                    }
                }
                else if (hasTopic)
                {
                    // With no browser, a topic is looked for as a separate file under the help
                    // folder's Content subfolder. If it is absent, the main page opens without the
                    // topic.
                    var fileNameTopic = Path.Combine(helpFolder, "Content", topic);
                    if (File.Exists(fileNameTopic))
                        fileName = fileNameTopic;
                }

                // open the help page
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
                {
                    Verb = "open",
                    FileName = useDefaultBrowser ? defaultBrowserPath : fileName,
                    Arguments = useDefaultBrowser ? fileName : null,
                    UseShellExecute = true
                });

                return true;
            }
            catch (Exception ex)
            {
                // A failed launch is reported rather than thrown. The false return then lets the
                // public Show try the next folder.
                IAppInfo.EmitException(ex);
            }

            return false;
        }

        private static string GetHelpFolder(string path)
        {
            string helpFolder = string.Empty;
            if (Path.IsPathRooted(path))
            {
                // We're not relative to the binary folder, just use the path itself
                helpFolder = path;
            }
            else
            {
                helpFolder = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), path);
            }

            return helpFolder;
        }

        private static string GetUrl(string localPath)
        {
            var strAppName = IAppInfo.RegisteredAppName;
            var strAppVersion = IAppInfo.RegisteredVersionString;

            var requiredArgs = new System.Collections.Generic.List<string>();
            if (!string.IsNullOrEmpty(strAppName))
            {
                requiredArgs.Add("Product=" + strAppName);
            }
            if (!string.IsNullOrEmpty(strAppVersion))
            { // This should never be empty, but it could be!
                requiredArgs.Add("Version=V" + strAppVersion);
            }
            // Lang is always added, so the list is never empty and the query string is always
            // appended.
            requiredArgs.Add("Lang=en");
            if (!string.IsNullOrEmpty(localPath))
            {
                requiredArgs.Add("Local=" + localPath.EncodeUrl());
            }

            var strURL = "http://www.help-portal.example/php/FindHelpPage.php";
            if (requiredArgs.Count > 0)
            {
                strURL += "?";
                strURL += requiredArgs.Aggregate((accum, item) => accum + "&" + item);
            }

            strURL = strURL.EncodeSpaces();
            var strData = NetFunctions.DownloadString(strURL, 5000);
            var separator = "_XX_";
            var sepStart = strData.IndexOf(separator);
            if (sepStart >= 0)
            {
                var sepLength = separator.Length;
                var restartIndex = sepStart + sepLength;
                sepStart = strData.IndexOf(separator, restartIndex);
                if (sepStart >= restartIndex)
                {
                    return strData.Substring(4, strData.Length - sepLength - sepLength).EncodeSpaces();
                }
            }

            return string.Empty;       // There are no returned results from the Query.
        }
    }
}
