/*
 * Holds the product's license state, stores it in an encrypted file under the user's local
 * application data folder, and activates a key against a web server. loadFromFile and saveToFile
 * round-trip the public fields through XmlSerializer and ProtectedData (machine scope, with
 * entropy built from the current user name). As a result, a file written under one user name does
 * not decrypt under another. validate gathers hardware, OS and host identifiers, posts them with
 * the key, and on an Activated or Reactivated reply overwrites the fields and saves. checkLicense
 * is the gate callers use; on expiry it resets the fields to Unlicensed and saves, so later loads
 * also see Unlicensed.
 */
using VisualDocs.Configuration_UI;
using VisualDocs.Solution;
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace VisualDocs.Info
{
	public class ActivationData
	{
		/// <summary>
		/// XmlSerializer stores these members by name. checkLicense treats Beta, Free, Premium and
		/// Evaluation as licensed and any other value, such as a number Enum.Parse accepted in
		/// validate, as unsupported.
		/// </summary>
		public enum LicenseType { Unlicensed, Beta, Free, Premium, Evaluation };

		/// <summary>
		/// XmlSerializer reads and writes only public members, and these element names form the
		/// stored format. Renaming one makes existing files fail to load, which loadFromFile turns
		/// silently into the Unlicensed default.
		/// </summary>
		[XmlElement("LicenseType")]
		public LicenseType m_licenseType;

		[XmlElement("LicensedTo")]
		public string m_licensedTo;

		[XmlElement("PurchaseDate")]
		public DateTime m_purchaseDate;

		[XmlElement("ActivationDate")]
		public DateTime m_activationDate;

		[XmlElement("ExpirationDate")]
		public DateTime m_expirationDate;

		[XmlElement("RegistrationKey")]
		public string m_registrationKey;

		// used for enabling the software to function only 2' per day with free VD edition
		[XmlElement("UsageLimitTimer")]
		public UsageLimitTimer m_usageLimitTimer;

		#region Constructor

		/// <summary>
		/// These defaults are the Unlicensed state that loadFromFile leaves in place when no
		/// readable file exists. The timer is created here because loadFromFile copies values into
		/// it rather than replacing it.
		/// </summary>
		public ActivationData ()
			{
            m_licensedTo = "";
			m_licenseType = LicenseType.Unlicensed;
			m_purchaseDate = DateTime.MinValue;
			m_activationDate = DateTime.MinValue;
			m_expirationDate = DateTime.MinValue;
			m_registrationKey = "";

			m_usageLimitTimer = new UsageLimitTimer();
			}
		#endregion

		/// <summary>
		/// Computed once per process from the user name; characters outside ASCII become '?'.
		/// Protect and Unprotect must get the same bytes, so a file saved under another user name
		/// throws CryptographicException on load.
		/// </summary>
		private static byte[] s_additionalEntropy = Encoding.ASCII.GetBytes("VD_"+OSInfoCollector.userName());

		#region Serialization

		/// <summary>
		/// Any exception in the body is caught and ignored, so a missing, undecryptable or
		/// malformed file leaves a new instance in its constructor state, Unlicensed.
		/// </summary>
		public void loadFromFile()
         {
			try
				{
				string filepath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\VisualDocs";
				string filename = filepath + "\\visualdocs.dat";
				FileStream fileStreamR = new FileStream(filename, FileMode.Open, FileAccess.Read);

				// Reads the whole file into one buffer sized from its length before decrypting it.
				byte[] encryptedBytes = new byte[fileStreamR.Length];
				fileStreamR.Read(encryptedBytes, 0, (int)fileStreamR.Length);
				fileStreamR.Close();
				byte[] unencryptedBytes = ProtectedData.Unprotect(encryptedBytes, s_additionalEntropy, DataProtectionScope.LocalMachine);
				XmlSerializer serializer = new XmlSerializer(typeof(ActivationData));
				StringReader stringReaderR = new StringReader(Encoding.ASCII.GetString(unencryptedBytes));
				// Deserializing builds a separate instance, and its constructor runs too; `this`
				// cannot be replaced, so each field is copied across.
				ActivationData ddf = (ActivationData)serializer.Deserialize(stringReaderR);
				m_licensedTo = ddf.m_licensedTo;
				m_licenseType = ddf.m_licenseType;
				m_purchaseDate = ddf.m_purchaseDate;
				m_activationDate = ddf.m_activationDate;
				m_expirationDate = ddf.m_expirationDate;
				m_registrationKey = ddf.m_registrationKey;

				// Only the two timer fields are copied, into the timer object this instance
				// already owns.
				m_usageLimitTimer.m_dayOfPreviousSession = ddf.m_usageLimitTimer.m_dayOfPreviousSession;
				m_usageLimitTimer.m_remainingUsage = ddf.m_usageLimitTimer.m_remainingUsage;
				}
			catch (FileNotFoundException) {}
			catch (DirectoryNotFoundException) {} 
			catch (CryptographicException) {} 
			catch (Exception) {}
			}

		/// <summary>
		/// Writes the fields as XML, encrypts them with the same entropy and scope loadFromFile
		/// uses, and overwrites the file. Any failure is swallowed, so callers cannot tell whether
		/// the state was saved.
		/// </summary>
		public void saveToFile()
			{
			try
				{
				// For Free licenses updateRemainingUsage runs first, so whatever it changes in the
				// timer is what gets written.
				if (m_licenseType == LicenseType.Free)
					m_usageLimitTimer.updateRemainingUsage();

				// create license directory if it doesn't exist
				string filepath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\VisualDocs";
				// CreateDirectory does nothing when the folder already exists.
				Directory.CreateDirectory (filepath);

				// serialize data
				XmlSerializer serializer = new XmlSerializer(typeof(ActivationData));
				StringWriter sw = new StringWriter();
				serializer.Serialize (sw, this);
				string serializedString = sw.ToString();
				// ASCII turns non-ASCII characters, for example in m_licensedTo, into '?', and
				// loadFromFile decodes with ASCII as well, so such characters do not survive a
				// round trip.
				byte[] unencryptedBytes = Encoding.ASCII.GetBytes(serializedString);
				// encrypt data
				byte[] encryptedBytes = ProtectedData.Protect (unencryptedBytes, s_additionalEntropy, DataProtectionScope.LocalMachine);
				// write encrypted data to file
				FileStream fileStreamW = new FileStream(filepath + "\\visualdocs.dat", FileMode.Create);
				// FileMode.Create above has already truncated any previous file, so the old
				// contents are gone even if this write is skipped.
				if (fileStreamW.CanWrite && encryptedBytes != null)
					fileStreamW.Write(encryptedBytes, 0, encryptedBytes.Length);
				fileStreamW.Close();
				}
			catch (CryptographicException) {} 
			catch (Exception) {}
			}
		#endregion

		#region License management

		/// <summary>
		/// For Unlicensed only the type line is returned. Otherwise the details follow, with dates
		/// in the current culture's short format.
		/// </summary>
		public string toInfoString ()
			{
			string info = "    License type: \t" + m_licenseType+"\r\n";
			if (m_licenseType != LicenseType.Unlicensed)
				{
				info += "    Licensed to: \t" + m_licensedTo + "\r\n\r\n";
				info += "    Purchase date: \t" + m_purchaseDate.ToShortDateString ()+"\r\n";
				info += "    Activation date: \t" + m_activationDate.ToShortDateString ()+"\r\n";
				info += "    Expiration date: \t" + m_expirationDate.ToShortDateString ();
				}
			return info;
			}

		/// <summary>
		/// Returns an empty string for Beta, Premium and Evaluation; only Unlicensed and Free get a
		/// remark.
		/// </summary>
		public string getRemarkString()
			{
			string info = string.Empty;

         if (m_licenseType == LicenseType.Unlicensed)
				{
				info += "Product activation is required to enable the document bar. A free or paid license key can be obtained from:\r\n";
				info += "https://licensing-portal.example/licenses.php";
				}
			else if (m_licenseType == LicenseType.Free)
				{
				// The "hh\:mm" format shows the TimeSpan's hours and minutes, so 1 hour 25 minutes
				// becomes 01:25.
				TimeSpan remainingUsage = m_usageLimitTimer.updateRemainingUsage();

				info += "With a Free license, Visual Docs is fully functional for two hours per day. When this daily limit is hit, Visual Docs temporarily disables itself for the rest of the day and you can continue to work in Visual Studio, with the built-in tabs. Or you can upgrade to a Premium license at https://licensing-portal.example/licenses.php.\r\n\r\n";
				info += "Today's remaining time: "+ remainingUsage.ToString (@"hh\:mm");
				}
			return info;
			}

		/// <summary>
		/// Returns true only when the license type is one of the four licensed members, any Free
		/// time check passes, and the expiration date has not passed. With
		/// reportUnlicensedOrUnsupported false, the first three failures return false silently; the
		/// expiry branch always shows its message.
		/// </summary>
		public bool checkLicense (DocumentsSolution solution, bool reportUnlicensedOrUnsupported)
			{
			if (m_licenseType == LicenseType.Unlicensed)
				{
				if (reportUnlicensedOrUnsupported)
					{
					System.Windows.Forms.MessageBox.Show ("Product activation is required to enable the document bar. A free or paid license key can be obtained from https://licensing-portal.example/licenses.php. We will take you to the activation page.","Visual Docs", MessageBoxButtons.OK, MessageBoxIcon.Information);
					solution.showConfigurationDialog(ConfigurationDialog.s_nodeName_registration);
					}
				return false;
				}
			else if (m_licenseType != LicenseType.Beta && m_licenseType != LicenseType.Free && m_licenseType != LicenseType.Premium && m_licenseType != LicenseType.Evaluation)
				{
				// Reached for any type outside the four licensed members; the stored state is left
				// unchanged.
				if (reportUnlicensedOrUnsupported)
					System.Windows.Forms.MessageBox.Show ("The activated license type is not supported by this version of Visual Docs. Please install a newer version, either via [Tools | Extensions and Updates...] or from https://licensing-portal.example/download.html.","Visual Docs", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
				}
			else if (m_licenseType == LicenseType.Free && (!m_usageLimitTimer.checkUsageAndStartConsumingUsage (solution)))
				{
				// The Free usage check only runs for Free, because && short-circuits. It is
				// evaluated before the expiry test, so an exhausted Free license never reaches it.
				if (reportUnlicensedOrUnsupported)
					{
				System.Windows.Forms.MessageBox.Show ("With a Free license, Visual Docs is fully functional for two hours per day. This time has run out for now.","Visual Docs", MessageBoxButtons.OK, MessageBoxIcon.Information);
				solution.showConfigurationDialog(ConfigurationDialog.s_nodeName_registration);
					}
				return false;
				}
			else if (DateTime.Today.CompareTo (m_expirationDate) > 0) 
				{
				// Today compared with the stored date means a license expiring on day D still
				// passes on D and fails from D+1.
				bool showRegistrationPage = true;
				// An Evaluation whose expiration lies less than 70 days after activation is
				// offered an extension. A 30-day span qualifies; a span of 70 days or more gets
				// the plain expiry message.
				if (m_licenseType == LicenseType.Evaluation && (m_expirationDate.Subtract (m_activationDate) < TimeSpan.FromDays (70)))
					{
					if (System.Windows.Forms.MessageBox.Show ("Thank you for evaluating Visual Docs!"+Environment.NewLine+Environment.NewLine+"Your evaluation license with key "+m_registrationKey+" has expired on "+m_expirationDate.ToShortDateString()+", but can still be extended once at no cost. To do this, click 'Yes' below, or use the link in this license's original confirmation email."+Environment.NewLine+Environment.NewLine+"Do you want to extend your trial period now?", "Visual Docs", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
						{
						Process.Start("https://licensing-portal.example/licenses_extend.php?LicenseKey="+m_registrationKey);
						}
					// Whatever the user answers, the registration page is not opened for this
					// case.
					showRegistrationPage = false;
					}
				else
					{
					System.Windows.Forms.MessageBox.Show ("Your license has expired on "+m_expirationDate.ToShortDateString()+". A new license key can be obtained from https://licensing-portal.example/licenses.php, either free or paid. We will take you to the activation page.","Visual Docs", MessageBoxButtons.OK, MessageBoxIcon.Information);
					showRegistrationPage = true;
					}

				// Resets the license fields to the constructor values; the usage timer is not
				// reset.
				m_licensedTo = "";
				m_licenseType = LicenseType.Unlicensed;
				m_purchaseDate = DateTime.MinValue;
				m_activationDate = DateTime.MinValue;
				m_expirationDate = DateTime.MinValue;
				m_registrationKey = "";
				// Saved before the dialog opens, so the Unlicensed state persists even if the
				// dialog is dismissed.
				saveToFile();				
				if (showRegistrationPage)
					solution.showConfigurationDialog (ConfigurationDialog.s_nodeName_registration);
				return false;
				}
			return true;
			}
		#endregion

		#region Validation and Activation

		/// <summary>
		/// Runs entirely on the calling thread: it shows a progress dialog, collects system data,
		/// posts it with the key, and reports the server's ActivationStatus. Only Activated or
		/// Reactivated changes and saves the state and returns true. Every other outcome shows a
		/// message and returns false.
		/// </summary>
		public bool validate(string registrationKey)
			{
			// create and show wait dialog right away, so user knows something is happening
			ProductActivationProgressBox progressBox = new ProductActivationProgressBox();
			// The dialog shares this thread, so it only repaints on the explicit Refresh calls
			// between each sleep and each step.
			progressBox.Show();
			// Sleeps and Refreshes just because we want to give the user enough time to see the animation as well!
			Thread.Sleep(100);
			progressBox.Refresh();
			Thread.Sleep(100);
			progressBox.Refresh();
			Thread.Sleep(100);
			progressBox.Refresh();
			Thread.Sleep(100);
			progressBox.Refresh();
			Thread.Sleep(100);
			progressBox.Refresh();

			// collectDataToPost sets the first progress mark itself; the second is set here once
			// collection is done.
			NameValueCollection systemIdData = collectDataToPost (progressBox);
			progressBox.progressMark2Done();

			systemIdData.Add ("RegistrationKey", registrationKey);
			// The collection comes from HttpUtility.ParseQueryString, whose ToString produces a
			// URL-encoded "key=value&..." string for the form post.
			string serializedSystemIdData = systemIdData.ToString();

			progressBox.Refresh();
			string response;
			bool postResult = postToWebServer (serializedSystemIdData, out response);
			progressBox.progressMark3Done();
			// ... and again, let the user have the moving bar enjoy, -a peak.-
			Thread.Sleep(100);
			progressBox.Refresh();
			Thread.Sleep(100);
			progressBox.Refresh();
			Thread.Sleep(100);
			progressBox.Refresh();
			Thread.Sleep(100);
			progressBox.Refresh();
			Thread.Sleep(100);
			progressBox.Refresh();

			// Parsed before postResult is checked; after a failed post the response is "", which
			// gives an empty collection and a null status.
			NameValueCollection serializedResponse = HttpUtility.ParseQueryString(response, System.Text.Encoding.UTF8);
			string activationStatus = serializedResponse.Get("ActivationStatus");

			if (postResult == false)
				{
				progressBox.Close();
				System.Windows.Forms.MessageBox.Show ("Connection with validation server could not be established. Please try again when Internet connection is available.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
				}
			
			// Each of these known statuses shows its message and then falls through to close the
			// dialog and return false, leaving the stored license untouched.
			if (activationStatus == "Invalid")
				System.Windows.Forms.MessageBox.Show ("This license key is invalid. Please check for typing errors.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			else if (activationStatus == "HardwareMismatch")
				{
				string activationDate = serializedResponse.Get("ActivationDate");
				System.Windows.Forms.MessageBox.Show ("This license key has already been activated on another computer on "+activationDate+". If you think this message is given in error, especially after performing a major hardware upgrade or server migration, please contact us at licenses@licensing-portal.example.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			else if (activationStatus == "UserMismatch")
				{
				string activationDate = serializedResponse.Get("ActivationDate");
				System.Windows.Forms.MessageBox.Show ("This license key has already been activated by a different user on "+activationDate+".", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			else if (activationStatus == "Expired")
				{
				string expirationDate = serializedResponse.Get("ExpirationDate");
				System.Windows.Forms.MessageBox.Show ("The license corresponding to this key has expired since "+expirationDate+".", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			else if (activationStatus == "EvaluationAlreadyUsed")
				{
				string activationDate = serializedResponse.Get("ActivationDate");
				System.Windows.Forms.MessageBox.Show ("Another evaluation license has already been activated on this computer on "+activationDate+". Just one evaluation license is allowed per user and per computer.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			else if (activationStatus == "Weaker")
				System.Windows.Forms.MessageBox.Show ("This license key is valid, but the corresponding license is weaker (i.e. more limited in functionality) than your current license. The latter will be preserved.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			else if (activationStatus == "ExpiresEarlier")
				System.Windows.Forms.MessageBox.Show ("This license key is valid, but the corresponding license expires earlier than your current license. The latter will be preserved.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			else if (activationStatus == "Activated" || activationStatus == "Reactivated")
				{
				string licenseType = serializedResponse.Get ("LicenseType");
				string licensedTo = serializedResponse.Get ("LicensedTo");
				string purchaseDate = serializedResponse.Get ("PurchaseDate");
				string activationDate = serializedResponse.Get ("ActivationDate");
				string expirationDate = serializedResponse.Get ("ExpirationDate");

				// Enum.Parse is case-sensitive, so the server must send an exact member name such
				// as Premium.
				m_licenseType = (ActivationData.LicenseType) Enum.Parse (typeof(ActivationData.LicenseType), licenseType);
				m_licensedTo = licensedTo;
				// The server's dates must be exactly four-digit year, two-digit month and
				// two-digit day joined by hyphens; culture settings do not affect parsing.
				m_purchaseDate = DateTime.ParseExact (purchaseDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
				m_activationDate = DateTime.ParseExact (activationDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
				m_expirationDate = DateTime.ParseExact (expirationDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
				m_registrationKey = registrationKey;
				// Saved before returning, so the new license is in force for later loadFromFile
				// calls.
				saveToFile();

				progressBox.progressMark4Done();
				Thread.Sleep(500);
				progressBox.Close();

				return true;
				}
			else
				System.Windows.Forms.MessageBox.Show ("An unknown error occurred on the validation server. Please try again later.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			// Reached by every non-success status.
			progressBox.Close();
			return false;
			}

		/// <summary>
		/// Returns false with an empty response on any exception, including a WebException from
		/// GetResponse for non-success HTTP statuses. Returns true only once the full body has been
		/// read.
		/// </summary>
		private bool postToWebServer (string urlEncodedQueryString, out string urlEncodedResponseString)
			{
			urlEncodedResponseString = "";
			
			 // Create a request using a URL that can receive a post. 
			try
				{
				// The base address comes from AssemblyInfoCollector.URL, so an environment
				// variable can redirect activation requests.
				HttpWebRequest request = (HttpWebRequest) WebRequest.Create (AssemblyInfoCollector.URL + "/php/validatelicense.php");

				// Set the Method property of the request to POST.
				request.Method = "POST";  
				// Create POST data and convert it to a byte array.
				byte[] byteArray = Encoding.UTF8.GetBytes (urlEncodedQueryString);

				// Set the ContentType property of the WebRequest. 
				request.ContentType = "application/x-www-form-urlencoded";

				// Set the ContentLength property of the WebRequest.
				request.ContentLength = byteArray.Length;
	
				// Get the request stream.
				System.IO.Stream dataStream = request.GetRequestStream ();
				// Write the data to the request stream.
				dataStream.Write (byteArray, 0, byteArray.Length);
				// Close the Stream object.
				dataStream.Close ();

				HttpWebResponse response = (HttpWebResponse) request.GetResponse ();
				
				if (response == null)
					return false;

				// Get the stream containing content returned by the server.
				dataStream = response.GetResponseStream ();
				// Open the stream using a StreamReader for easy access.
				StreamReader reader = new StreamReader (dataStream);
				// Read the content.
				urlEncodedResponseString = reader.ReadToEnd();
				// Clean up the streams.
				reader.Close();
				dataStream.Close();
				response.Close();
				}
			catch (Exception)
				{
				return false;
				}
			return true;
			}

		private NameValueCollection collectDataToPost (ProductActivationProgressBox progressBox)
			{
			// Starting from ParseQueryString(string.Empty) rather than a plain NameValueCollection
			// is what makes validate's ToString call produce a URL-encoded body.
			NameValueCollection serializedSystemIdData = HttpUtility.ParseQueryString(string.Empty, System.Text.Encoding.UTF8);
			
			progressBox.Refresh();
			serializedSystemIdData.Add ("MachineName", HardwareInfoCollector.machineName());
			progressBox.Refresh();
			serializedSystemIdData.Add ("NofProcessorsLogical", HardwareInfoCollector.nofLogicalProcessors().ToString());
			progressBox.Refresh();
			serializedSystemIdData.Add ("RAMInstalled", HardwareInfoCollector.countPhysicalMemory().ToString());
			// The first progress mark covers the three quick values; the WMI queries that follow
			// take longer.
			progressBox.progressMark1Done();

			serializedSystemIdData.Add ("CpuId", HardwareInfoCollector.cpuId());
			progressBox.Refresh();
			serializedSystemIdData.Add ("BiosId", HardwareInfoCollector.biosId());
			progressBox.Refresh();
			serializedSystemIdData.Add ("DiskId", HardwareInfoCollector.diskId());
			progressBox.Refresh();
			serializedSystemIdData.Add ("BaseId", HardwareInfoCollector.baseId());
			progressBox.Refresh();
			serializedSystemIdData.Add ("VideoId", HardwareInfoCollector.videoId());
			progressBox.Refresh();
			serializedSystemIdData.Add ("MacId", HardwareInfoCollector.macId());
			progressBox.Refresh();
			serializedSystemIdData.Add ("ComputerModel", HardwareInfoCollector.computerSystemModel());
			progressBox.Refresh();
			serializedSystemIdData.Add ("VolumeSerial", HardwareInfoCollector.volumeSerial());

			serializedSystemIdData.Add ("OSVersionName", OSInfoCollector.friendlyName());
			progressBox.Refresh();
			serializedSystemIdData.Add ("OSVersionNumber", OSInfoCollector.versionNumber());
			progressBox.Refresh();
			serializedSystemIdData.Add ("OSServicePack", OSInfoCollector.servicePack());
			progressBox.Refresh();
			serializedSystemIdData.Add ("CLRVersion", OSInfoCollector.clrVersion());
			progressBox.Refresh();
			serializedSystemIdData.Add ("UserName", OSInfoCollector.userName());
			progressBox.Refresh();
			serializedSystemIdData.Add ("UserDomainName", OSInfoCollector.userDomainName());
			progressBox.Refresh();
			serializedSystemIdData.Add ("MsEnvVersion", VSInfoCollector.msEnvVersion());
			progressBox.Refresh();
			serializedSystemIdData.Add ("DevEnvVersion", VSInfoCollector.devEnvVersion());
			progressBox.Refresh();
			// The full four-part assembly version is sent, not the trimmed form.
			serializedSystemIdData.Add ("VDVersion", AssemblyInfoCollector.RELEASENUMBER);
			progressBox.Refresh();
			serializedSystemIdData.Add ("FormatLanguage", CultureInfo.CurrentCulture.EnglishName);
			progressBox.Refresh();
			serializedSystemIdData.Add ("UILanguage", CultureInfo.CurrentUICulture.EnglishName);
			progressBox.Refresh();

			return serializedSystemIdData;
			}

		#endregion
		}
	}
