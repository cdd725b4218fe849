using System;
using System.Management;

namespace VisualDocs.Info
{
	internal class HardwareInfoCollector
		{
		public static string machineName()
			{
			return System.Environment.MachineName;
			}

		public static ulong countPhysicalMemory()
			{
			ManagementObjectSearcher win32Chipset = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMemory");
			ManagementObjectCollection win32Chipsets = win32Chipset.Get();
			ulong ramTotalInhabited = 0;
			foreach (ManagementObject mo in win32Chipsets)
				{
				// Capacity is a uint64 WMI property in bytes, summed over all modules. Two 8 GiB
				// modules give 17179869184.
				ramTotalInhabited += (ulong) mo["Capacity"];
				}
			return ramTotalInhabited;
			}

		public static int nofLogicalProcessors()
			{
			return System.Environment.ProcessorCount;
			}

		public static string cpuId()
			{
			//Uses first CPU identifier available in order of preference
			//Don't get all identifiers, as training one may be the processor's clock speed!

			String retVal = identifier ("Win32_Processor", "UniqueId");
			if (retVal == "") //If no UniqueID, use ProcessorID
				{
				retVal = identifier ("Win32_Processor", "ProcessorId");
				if (retVal == "") //If no ProcessorId, use Name
					{
					retVal = identifier ("Win32_Processor", "Name");
					if (retVal == "") //If no Name, use Manufacturer
						retVal = identifier ("Win32_Processor", "Manufacturer");
					//Add clock speed for extra security
					retVal += identifier ("Win32_Processor", "MaxClockSpeed");
					}
				}
			return retVal;
			}

		//BIOS Identifier
		public static string biosId()
			{
			// Fields are joined with ';' even when empty, so each value keeps its position. An
			// example is "Vendor;;;SN1;;".
			return identifier ("Win32_BIOS", "Manufacturer")
				 + ";" + identifier ("Win32_BIOS", "SMBIOSBIOSVersion")
				 + ";" + identifier ("Win32_BIOS", "IdentificationCode")
				 + ";" + identifier ("Win32_BIOS", "SerialNumber")
				 + ";" + identifier ("Win32_BIOS", "ReleaseDate")
				 + ";" + identifier ("Win32_BIOS", "Version");
			}

		//Main physical hard drive ID
		public static string diskId()
			{
			return identifier ("Win32_DiskDrive", "Model")
				 + ";" + identifier ("Win32_DiskDrive", "Manufacturer")
				 + ";" + identifier ("Win32_DiskDrive", "Signature")
				 + ";" + identifier ("Win32_DiskDrive", "TotalHeads");
			}

		//Motherboard ID
		public static string baseId()
			{
			return identifier ("Win32_BaseBoard", "Model")
				 + ";" + identifier ("Win32_BaseBoard", "Manufacturer")
				 + ";" + identifier ("Win32_BaseBoard", "Name")
				 + ";" + identifier ("Win32_BaseBoard", "SerialNumber");
			}

		//Primary video controller ID
		public static string videoId()
			{
			return identifier ("Win32_VideoController", "DriverVersion")
				 + ";" + identifier ("Win32_VideoController", "Name")
				 + ";" + identifier ("Win32_VideoController", "AdapterRAM");
			}

		//First enabled network card ID
		public static string macId()
			{
			return identifier ("Win32_NetworkAdapterConfiguration", "MACAddress", "IPEnabled");
			}

		public static string computerSystemModel()
			{
			return identifier ("Win32_ComputerSystem", "Model");
			}

		public static string volumeSerial()
			{
			// Always reads drive C:. Nothing in this method catches a failure from Get or a null
			// serial.
			ManagementObject dsk = new ManagementObject (@"win32_logicaldisk.deviceid=""c:""");
			dsk.Get ();
			// VolumeSerialNumber is a string, hence ToString will just return its contents.
			// If it were an integer or some other non-stringy thing this would convert it to a string.
			string vsn = dsk["VolumeSerialNumber"].ToString ();
			dsk.Dispose (); //Dispose explicitly instead of using using.
			return vsn;
			}

		// i just don't want to remove Win32_Processor, Win32_BIOS etc. wmi myself..this way they're all unified and centralized
		private static string identifier (string wmiClass, string wmiProperty, string wmiMustBeTrue)
			{
			string result = "";
			ManagementClass mc = new ManagementClass (wmiClass);
			foreach (ManagementObject mo in mc.GetInstances ())
				{
				if (mo[wmiMustBeTrue].ToString () == "True")
					{
					//Only get the first one
					if (result == "")
						{
						try
							{
							result = mo[wmiProperty].ToString ();
							break;
							}
						catch
							{
							}
						}
					}
				}
			return result;
			}

		/// <summary>
		/// Same as above without the flag filter. Callers treat "" as "no value available".
		/// </summary>
		private static string identifier (string wmiClass, string wmiProperty)
			{
			string result = "";
			ManagementClass mc = new ManagementClass (wmiClass);
			foreach (ManagementObject mo in mc.GetInstances ())
				{
				//Only get the first one
				if (result == "")
					{
					try
						{
						result = mo[wmiProperty].ToString ();
						break;
						}
					catch
						{
						}
					}
				}
			return result;
			}
		}
	}
