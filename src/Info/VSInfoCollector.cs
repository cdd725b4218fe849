/*
 * Reads the product version of msenv.dll and devenv.exe from the current AppDomain's base
 * directory; each method returns an empty string when its file is missing or reading it throws.
 */
namespace VisualDocs.Info
{
  using System;

  using System.Management;
  using System.Diagnostics;
  using System.IO;

  using EnvDTE;

  using Microsoft.Win32;
  using Microsoft.VisualStudio.Shell;

  internal class VSInfoCollector
  {
    public static string msEnvVersion()
    {
      try
      {
        string path = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "msenv.dll" );

        if ( File.Exists( path ) )
        {
          // ProductVersion comes from the file's version resource, not its file version field.
          return FileVersionInfo.GetVersionInfo( path ).ProductVersion;
        }
        else
        {
          return "";
        }
      }
      catch
      {
        return "";
      }
    }

    public static string devEnvVersion()
    {
      try
      {
        string path = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "devenv.exe" );

        if ( File.Exists( path ) )
        {
          return FileVersionInfo.GetVersionInfo( path ).ProductVersion;
        }
        else
        {
          return "";
        }
      }
      catch
      {
        return "";
      }
    }
  }

}
