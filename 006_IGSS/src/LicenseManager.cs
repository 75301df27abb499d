/*
 * Finds the installed license file OPTIONS.TXT and two bundled alternatives (OPTIONS.DEMO and
 * OPTIONS.P50) in the directory returned by optCB.getIGSSWORK(). Each file is identified by the
 * MD5 hash of its contents. A license counts as installed when its hash equals the cached hash of
 * OPTIONS.TXT, and the reReadFile flags decide whether that cache is refreshed first.
 * installThisLicense checks the license's version, runs SetupOpt.exe on the file and then
 * re-hashes OPTIONS.TXT to confirm that it changed.
 */
#region Using directives

using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

#endregion



//
// This class takes care of installing new licenses.
//
namespace IGSS
{
	/// <summary>
	/// Hashes are taken once, at construction, so later changes to the demo or free files are not
	/// seen by this instance.
	/// </summary>
	public class LicenseManager
	{
		private	string demoPath;
		private	string demoHash;

		private	string free50Path;
		private	string free50Hash;

		private	string optionsPath;
		private	string optionsHash;

		public LicenseManager()
		{
            string igssWorkPath = optCB.getIGSSWORK();

            demoPath = Path.Combine(igssWorkPath, "OPTIONS.DEMO");
            demoHash = getFileMD5Hash(demoPath);

            free50Path = Path.Combine(igssWorkPath, "OPTIONS.P50");
            free50Hash = getFileMD5Hash(free50Path);

            optionsPath = Path.Combine(igssWorkPath, "OPTIONS.TXT");
            optionsHash = getFileMD5Hash(optionsPath);
        }

        public string getOptionsTxtPath()
        {
            return optionsPath;
        }

        public string getDemoOptionsPath()
        {
            return demoPath;
        }

        public string getFree50OptionsPath()
        {
            return free50Path;
        }





        private static FileStream getFileStream(string pathName)
        {
            // FileShare.ReadWrite lets the file be hashed while another process has it open for
            // writing.
            return new FileStream(pathName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        
        

		/// <summary>
		/// Returns the hash as upper-case hex with no separators, for example bytes 1F A0 give
		/// "1F-A0" from BitConverter and then "1FA0". A missing or unreadable file gives null
		/// rather than an exception.
		/// </summary>
		public static string getFileMD5Hash(string pathName)
		{
			string sRet			= "";
			string sBytesAsString;
			byte[] bRet;

			FileStream file = null;

			MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();

			try 
			{
				file = getFileStream(pathName);

				bRet = md5Hasher.ComputeHash(file);
				file.Close();

				sBytesAsString = BitConverter.ToString(bRet);
				sBytesAsString = sBytesAsString.Replace("-", "");
				sRet = sBytesAsString;
			}
			catch
			{
				sRet = null;
			}

			return sRet;
		}

        public static string getSetupOptPath()
        {
            string igssWorkPath = optCB.getIGSSWORK();

            string setupOpt = Path.Combine(igssWorkPath, "SetupOpt.exe");
            return setupOpt;
        }

        /// <summary>
        /// If neither the given file nor OPTIONS.TXT can be read, both hashes are null and the
        /// comparison reports true.
        /// </summary>
        public bool isThisLicenseCurrentlyInstalled(string pathName, bool reReadFile)
        {
            string tmpHash = getFileMD5Hash(pathName);

            if (true == reReadFile)
                optionsHash = getFileMD5Hash(optionsPath);

            return (tmpHash == optionsHash);
        }

        public bool isDemoLicenseCurrentlyInstalled(bool reReadFile)
        {
            if (true == reReadFile)
                optionsHash = getFileMD5Hash(optionsPath);

            return (demoHash == optionsHash);
        }

        public bool isFree50LicenseCurrentlyInstalled(bool reReadFile)
        {
            if (true == reReadFile)
                optionsHash = getFileMD5Hash(optionsPath);

            return (free50Hash == optionsHash);
        }

        public static bool canInstallLicenses()
        {
            string setupOpt = getSetupOptPath();
            bool canInstall = File.Exists(setupOpt);

            return canInstall;
        }
        



		/// <summary>
		/// Returns true at once when the contents already match. Otherwise it accepts only a
		/// license whose header reports version 9.0.0.
		/// </summary>
		public bool installThisLicense(string pathName)
		{
			// No need to do anything if this license is alreay installed.
			if (true == isThisLicenseCurrentlyInstalled(pathName, true))
				return true;

            int major, minor, buildno;
            if ((true == sharedMem.getOptionTxtVersion(pathName, out major, out minor, out buildno)) &&
                (major == 9) && (minor == 0) && (buildno == 0))
			{
                // version is ok
			}
			else
			{
                string resourceString = Properties.Resources.IDS_ERR_OPTVERMISMATCH;
                string errText = String.Format(resourceString, major, minor, buildno, 9, 0, 0);

                resourceString = Properties.Resources.IDS_ERR_HEADER;
                MessageBox.Show(errText, resourceString, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            // Run SetupOpt.exe to install the license.
            try
            {
                string setupOpt = getSetupOptPath();
                string igssWorkPath = optCB.getIGSSWORK();

                // Exceptions from starting or waiting on the process are caught, so a failed run
                // is only detected by the hash check below.
                ProcessUtils.startProcessAndWait(null, setupOpt, pathName, igssWorkPath, ProcessWindowStyle.Normal, true, 120000, false, true);
            }
            catch (Exception e)
            {
                ExceptionUtils.getExceptionString(e);
            }
            

            //
            // Detect whether the license was aquired.
            //
            optionsHash = getFileMD5Hash(optionsPath);

			// The single retry after one second gives SetupOpt.exe time to finish writing
			// OPTIONS.TXT if it has not done so yet.
			bool licenseIsInstalled = isThisLicenseCurrentlyInstalled(pathName, true);
			if (false == licenseIsInstalled)
			{
                // Wait 1 second, and try to detect license again!
                Thread.Sleep(1000);

                optionsHash = getFileMD5Hash(optionsPath);
				licenseIsInstalled = isThisLicenseCurrentlyInstalled(pathName, true);
			}

			return licenseIsInstalled;
		}
    }
}
