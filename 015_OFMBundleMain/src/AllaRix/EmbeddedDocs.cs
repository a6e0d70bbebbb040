/*
 * Opens an existing file with the program the Windows shell associates with it. A missing file
 * ends the call quietly, as does a launch that throws one of the three caught exceptions.
 */
namespace AllaRix
{
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security.Permissions;

public static class EmbeddedDocs
{
    [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted=true)]
    public static void ShowDocument(string path)
    {
        if (!File.Exists(path))
        {
            return;
        }

        try 
        { 
            Process.Start(path); 
        }
        catch (Win32Exception) 
        { 
        }
        catch (ObjectDisposedException)
        {
        }
        catch (FileNotFoundException)
        {
        }
    }
}
}
