// Stands in for the licensing portal's two pages: php/productversion.php answers the release number it
// was started with; php/validatelicense.php always refuses activation (ActivationStatus=Invalid).
// Usage: mono LicensingPortal.exe http://127.0.0.1:8085/ 1.9.0.0   (runs until killed)
using System;
using System.Net;
using System.Text;

namespace LicensingPortal
{
	public class Portal
		{
		public static int Main (string[] args)
			{
			if (args.Length != 2 || !new Uri (args[0]).IsLoopback)
				{
				Console.Error.WriteLine ("usage: LicensingPortal.exe http://127.0.0.1:PORT/ RELEASENUMBER (loopback only)");
				return 2;
				}

			HttpListener listener = new HttpListener ();
			listener.Prefixes.Add (args[0]);
			listener.Start ();
			Console.WriteLine ("listening on " + args[0]);

			while (true)
				{
				HttpListenerContext context = listener.GetContext ();
				string path = context.Request.Url.AbsolutePath;
				string answer = null;
				if (context.Request.HttpMethod == "POST" && path == "/php/productversion.php")
					answer = "LatestVDReleaseNumber=" + args[1];
				else if (context.Request.HttpMethod == "POST" && path == "/php/validatelicense.php")
					answer = "ActivationStatus=Invalid";

				try
					{
					byte[] body = Encoding.UTF8.GetBytes (answer ?? "");
					context.Response.StatusCode = answer == null ? 404 : 200;
					context.Response.ContentType = "application/x-www-form-urlencoded";
					context.Response.ContentLength64 = body.Length;
					context.Response.OutputStream.Write (body, 0, body.Length);
					context.Response.Close ();
					}
				catch (Exception)
					{
					// the caller went away: answer the next one
					}
				}
			}
		}
	}
