using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Windows;
using System.Windows.Forms;

namespace VisualDocs.Info
{
	public class CheckerResponse
		{
		public enum CheckerResponseType { NoConnection, InvalidResponse, UpToDate, OutOfDate };

		public CheckerResponseType m_type;
		public string m_latestVDReleaseNumber;

		public CheckerResponse (CheckerResponseType type, string latestVDReleaseNumber)
			{
			m_type = type;
			m_latestVDReleaseNumber = latestVDReleaseNumber;
			}
		}

	public class UpdatesChecker
		{
		/// <summary>
		/// Never throws: any exception becomes InvalidResponse. m_latestVDReleaseNumber is
		/// non-empty only for OutOfDate.
		/// </summary>
		public static CheckerResponse checkForUpdates ()
			{
			try
				{
				NameValueCollection dataToPost = collectDataToPost();
				string responseString;
				bool postResult = postToWebServer (dataToPost.ToString(), out responseString);

				// Parsed before postResult is checked. After a failed post responseString is "",
				// which parses to an empty collection, so NoConnection is still returned.
				NameValueCollection parsedResponse = HttpUtility.ParseQueryString (responseString, System.Text.Encoding.UTF8);
				string latestVDReleaseNumber = parsedResponse.Get ("LatestVDReleaseNumber");

				if (postResult == false)
					{
					return new CheckerResponse (CheckerResponse.CheckerResponseType.NoConnection, "");
					}
				else if (latestVDReleaseNumber == null || latestVDReleaseNumber == "")
					{
					return new CheckerResponse (CheckerResponse.CheckerResponseType.InvalidResponse, "");
					}
				else if (AssemblyInfoCollector.RELEASENUMBER == latestVDReleaseNumber)
					{
					return new CheckerResponse (CheckerResponse.CheckerResponseType.UpToDate, "");
					}
				else
					{
					return new CheckerResponse (CheckerResponse.CheckerResponseType.OutOfDate, latestVDReleaseNumber);
					}
				}
			catch (Exception) 
				{
				return new CheckerResponse (CheckerResponse.CheckerResponseType.InvalidResponse, "");
				}
			}

		/// <summary>
		/// Returns false on any failure, including a non-success HTTP status raised by GetResponse
		/// as WebException. The out string is "" in that case.
		/// </summary>
		private static bool postToWebServer (string urlEncodedQueryString, out string urlEncodedResponseString)
			{
			urlEncodedResponseString = "";
			
			 // Create a request using a URL that can receive a post. 
			try
				{
				HttpWebRequest request = (HttpWebRequest) WebRequest.Create (AssemblyInfoCollector.URL + "/php/productversion.php");

				// Set the Method property of the request to POST.
				request.Method = "POST";  
				// Create POST data and convert it to a byte array.
				byte[] byteArray = Encoding.UTF8.GetBytes (urlEncodedQueryString);

				// Set the ContentType property of the WebRequest. 
				request.ContentType = "application/x-www-form-urlencoded";

				// Set the ContentLength property of the WebRequest.
				request.ContentLength = byteArray.Length;
	
				// Get the request stream, closed by using even when writing fails.
				using (System.IO.Stream dataStream = request.GetRequestStream ())
					// Write the data to the request stream.
					dataStream.Write (byteArray, 0, byteArray.Length);

				using (HttpWebResponse response = (HttpWebResponse) request.GetResponse ())
					{
					if (response == null)
						return false;

					// Get the stream containing content returned by the server, and open it using a
					// StreamReader for easy access. Both are closed by using even when reading fails.
					using (System.IO.Stream dataStream = response.GetResponseStream ())
					using (StreamReader reader = new StreamReader (dataStream))
						// Read the content.
						urlEncodedResponseString = reader.ReadToEnd();
					}
				}
			catch (Exception)
				{
				return false;
				}
			return true;
			}
				
		/// <summary>
		/// Only the version and user identity are sent here, not the hardware data sent on
		/// activation.
		/// </summary>
		private static NameValueCollection collectDataToPost ()
			{
			NameValueCollection dataToPost = HttpUtility.ParseQueryString(string.Empty, System.Text.Encoding.UTF8);
			
			// add version information
			dataToPost.Add ("VDVersion", AssemblyInfoCollector.RELEASENUMBER);

			// add user information
			dataToPost.Add ("UserName", OSInfoCollector.userName());
			dataToPost.Add ("UserDomainName", OSInfoCollector.userDomainName());

			return dataToPost;
			}
		}
	}
