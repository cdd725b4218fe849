/*
 * Supplies the OS and user fields sent by the activation and update requests; userName also builds
 * ActivationData's encryption entropy.
 */
using Microsoft.Win32;
using System;

namespace VisualDocs.Info
{
	internal class OSInfoCollector
		{
		/// <summary>
		/// "Windows 7 Professional" with "Service Pack 1" gives "Microsoft Windows 7 Professional
		/// Service Pack 1". A missing ProductName gives "".
		/// </summary>
		public static string friendlyName()
			{
         string productName = HKLM_GetString ("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion","ProductName");
         string csdVersion = HKLM_GetString ("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion","CSDVersion");
         if (productName != "")
            return (productName.StartsWith("Microsoft") ? "" : "Microsoft ") + productName +
                  (csdVersion != "" ? " " + csdVersion : "");
         return "";
			}

		public static string versionNumber ()
			{
			return System.Environment.OSVersion.Version.ToString();
			}

		public static string servicePack()
			{
			return System.Environment.OSVersion.ServicePack;
			}

		public static string clrVersion()
			{
			return System.Environment.Version.ToString();
			}

		public static string userName()
			{
			return System.Environment.UserName;
			}

		public static string userDomainName()
			{
			return System.Environment.UserDomainName;
			}

		/// <summary>
		/// A missing key or value, or any exception such as a non-string value failing the cast,
		/// yields "".
		/// </summary>
		private static string HKLM_GetString (string path, string key)
			{
			try
				{
				RegistryKey rk = Registry.LocalMachine.OpenSubKey (path);
				if (rk == null) return "";
				return (string)rk.GetValue (key, "");
				}
			catch
				{ return ""; }
			}
		}
	}
