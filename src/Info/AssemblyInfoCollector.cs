using System;
using System.Linq;
using System.Reflection;

namespace VisualDocs.Info
{
	public class AssemblyInfoCollector
	{
		/// <summary>
		/// Index [0] requires the attribute on the assembly; without it the getter throws.
		/// </summary>
		public static string PRODUCTNAME
			{ get
				{ return ( (AssemblyProductAttribute) Assembly.GetExecutingAssembly().GetCustomAttributes(typeof (AssemblyProductAttribute), false)[0] ).Product; } }

		public static string RELEASENUMBER
			{ get
				{ AssemblyName name = new AssemblyName (Assembly.GetExecutingAssembly().FullName);
					return name.Version.ToString();} }

		public static string trimReleaseNumber (string releaseNumber)
		{
			string trimmedReleaseNumber = releaseNumber;
			int countOfDots = ( from ch in releaseNumber where (ch == '.') select ch ).Count ();
			if (countOfDots == 3)
				trimmedReleaseNumber = releaseNumber.Substring (0, releaseNumber.LastIndexOf ('.'));
			return trimmedReleaseNumber;
		}

		public static string COPYRIGHT
			{ get
				{ return ( (AssemblyCopyrightAttribute) Assembly.GetExecutingAssembly().GetCustomAttributes(typeof (AssemblyCopyrightAttribute), false)[0] ).Copyright; } }

		public static string RIGHTSRESERVED { get { return "All rights reserved"; } }

		/// <summary>
		/// A set VISUALDOCS_PORTAL_URL environment variable overrides the built-in base address.
		/// </summary>
		public static string URL { get { return Environment.GetEnvironmentVariable ("VISUALDOCS_PORTAL_URL") ?? @"https://licensing-portal.example"; } }
		}
	}
