/*
 * Holds the application's single licence state. On first use of Instance it loads the embedded
 * verification key, reads any saved licence from the per-user registry key and, in beta builds,
 * records start dates so the beta expiry resists moving the clock back. Properties such as
 * IsLicenceValidForProduct re-run the product, version, expiry and licence-type checks on the
 * loaded Licence. A key entered by the user goes through CheckAndAddLicenceKey, which applies the
 * same checks and saves and adopts the licence only when the result is Valid.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using quaroTec;
using System.IO;
using System.Reflection;
using System.Configuration;

namespace SLedConfigurator.Licence
{
	public class LicenceController
	{
		public const string REG_KEY_FENVOZO_ILIGHTCONFIGURATOR = @"HKEY_CURRENT_USER\SOFTWARE\fenvozo ag\iLight Configurator";

        private const string RESOURCENAME_PUBLICKEY = "LicencePublicKey.PEM";

		public enum LicenceKeyCheckResult
		{
			Valid,
			InvalidLicenceKey,
			InvalidForProduct,
            InvalidForProductVersion,
            InvalidForBeta,
			Expired
		}

		
		#region constructors

		/// <summary>
		/// Created eagerly by the static initializer, so an exception from the constructor, such as
		/// a missing public key, surfaces as a TypeInitializationException on first access to
		/// Instance.
		/// </summary>
		private static LicenceController instance = new LicenceController();
		
		private LicenceController()
		{
			// Runs first; if no key resource is found it throws and no saved licence is read.
			LoadPublicKey();
            // The as cast leaves Licence null when the stored licence is not a configurator
            // licence.
            Licence = iLightLicense.LoadFromRegistry(REG_KEY_FENVOZO_ILIGHTCONFIGURATOR) as iLightConfiguratorLicense;
			if(IsBeta) {
				Version version = Assembly.GetExecutingAssembly().GetName().Version;
				// Version numbers are joined without separators, so version 1.2.3 gives the value
				// name beta123 and each beta build keeps its own start record.
				regValueNameLastStartDate = "beta" + version.Major.ToString() + version.Minor.ToString() + version.Build.ToString();
				CheckExpirationDate();
			}
		}
		#endregion

		private void LoadPublicKey()
		{
			// Takes the first manifest resource whose name contains the file name, ignoring case,
			// so the namespace prefix of embedded resource names does not matter.
			string keyResourceName = Assembly.GetExecutingAssembly().GetManifestResourceNames().FirstOrDefault(s=>s.IndexOf(RESOURCENAME_PUBLICKEY, StringComparison.OrdinalIgnoreCase) > -1);
			
			if(!string.IsNullOrEmpty(keyResourceName)) {
				Stream keyStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(keyResourceName);
				if(keyStream != null) {
					using(StreamReader sr = new StreamReader(keyStream))
						iLightLicense.LoadPublicKey(sr.ReadToEnd());
					// Returning here skips the throw below; every other path ends in that
					// exception.
					return;
				}
			}

			//if this code is reached, then there was an error loading the public key
			throw new Exception("Couldn't find public key for license verification");
		}

		#region BETA special stuff

		private DateTime currentCheckedDate;
		private string regValueNameLastStartDate;

		/// <summary>
		/// checks for manipulation of the computer time (e.g. by setting the computer time into the past, which results in a beta licence which never expires)
		/// </summary>
		private void CheckExpirationDate()
		{
			// retrieve beta data
			uint startcount;
			DateTime firstStartSystemDate;
			// The stored registry date and the write times of the config file and the executable
			// are lower bounds. currentCheckedDate becomes the latest of them and the clock, so
			// setting the clock back cannot make it earlier.
			DateTime lastStartDateLocalRegistry = GetBetaRegLastStartDate(out startcount, out firstStartSystemDate);
			DateTime lastStartDateConfigFile = GetBetaConfigLastStartDate();
			DateTime lastStartDateExeFile = File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location);
			DateTime currentSystemDate = DateTime.Now;

			// set to max for current
			currentCheckedDate = currentSystemDate;
			
			// find latest date in past
			if(lastStartDateLocalRegistry > currentCheckedDate)
				currentCheckedDate = lastStartDateLocalRegistry;
			if(lastStartDateConfigFile > currentCheckedDate)
				currentCheckedDate = lastStartDateConfigFile;
			// The executable's write time plus the time since the first recorded start also raises
			// the bound: with a write time of day 100, a first start on day 110 and a clock at day
			// 115, it gives day 105. A first-start date later than now is then pulled back to now,
			// the start count is incremented and all three values are written back.
			if(lastStartDateExeFile > currentCheckedDate)
				currentCheckedDate = lastStartDateExeFile;

			// is currentSystemDate ok?
			// found at least one date in the past?
			if(lastStartDateExeFile + (DateTime.Now - firstStartSystemDate) > currentCheckedDate)
				currentCheckedDate = lastStartDateExeFile + (DateTime.Now - firstStartSystemDate);
			// system date in the future?
			if(firstStartSystemDate > DateTime.Now)
				firstStartSystemDate = DateTime.Now;

			// increase start count
			startcount++;

			// check for modification done -> save new system date
			SetBetaRegLastStartDate(currentCheckedDate, startcount, firstStartSystemDate);
		}

		/// <summary>
		/// Returns MinValue when there is no per-user config file, so it never raises the maximum.
		/// </summary>
		private DateTime GetBetaConfigLastStartDate()
		{
			Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
			if(config.HasFile && File.Exists(config.FilePath))
				return File.GetLastWriteTime(config.FilePath);
			else
				return DateTime.MinValue;
		}

		private DateTime GetBetaRegLastStartDate(out uint startcount, out DateTime firstStartSystemDate)
		{
			// A missing value or one shorter than the 20-byte record returns MinValue with a zero
			// count and a first start of now, so the record starts fresh.
			startcount = 0;
			firstStartSystemDate = DateTime.Now;

			// retrieve beta data
			byte[] sysdate = (byte[])Registry.GetValue(REG_KEY_FENVOZO_ILIGHTCONFIGURATOR, regValueNameLastStartDate, new byte[] {});
			if(sysdate == null || sysdate.Length < 20)
				return DateTime.MinValue;
			// Must match SetBetaRegLastStartDate: an OLE Automation date double, a uint start
			// count, then the first-start date, 8 + 4 + 8 = 20 bytes.
			BinaryReader reader = new BinaryReader(new MemoryStream(sysdate));
			DateTime lastStartDateRegKey = DateTime.FromOADate(reader.ReadDouble());
			startcount = reader.ReadUInt32();
			firstStartSystemDate = DateTime.FromOADate(reader.ReadDouble());	
			return lastStartDateRegKey;
		}

		private void SetBetaRegLastStartDate(DateTime date, uint startcount, DateTime firstStartSystemDate)
		{
			byte[] sysdate = new byte[20];
			BinaryWriter writer = new BinaryWriter(new MemoryStream(sysdate));
			writer.Write(date.ToOADate());
			writer.Write(startcount);
			writer.Write(firstStartSystemDate.ToOADate());
			Registry.SetValue(REG_KEY_FENVOZO_ILIGHTCONFIGURATOR, regValueNameLastStartDate, sysdate);
		}
		#endregion

		private LicenceKeyCheckResult CheckIfLicenceIsValidForProduct(iLightConfiguratorLicense licence)
		{
			// The first failing check wins. A null or unverified licence gives InvalidLicenceKey,
			// then come the major version, the licence's own expiry and the licence type.
			if(licence != null && licence.IsValid) {
                // An ApplicationVersion of 0 accepts any version; otherwise it must equal the
                // assembly's major number, so a licence for 3 is rejected by a 4.x build.
                if (licence.ApplicationVersion > 0 && licence.ApplicationVersion != Assembly.GetExecutingAssembly().GetName().Version.Major)
                    return LicenceKeyCheckResult.InvalidForProductVersion;
				// Strict less-than keeps a licence usable through its expiration day.
				if(licence.ExpirationDate != null && licence.ExpirationDate < DateTime.Today)
					return LicenceKeyCheckResult.Expired;
				if(IsBeta) {
					// Beta builds accept only BetaT, ConfigOnly and Site licences and also enforce
					// the beta expiry.
					if((licence.LicenceType == iLightLicense.LicenceTypes.BetaT) || (licence.LicenceType == iLightLicense.LicenceTypes.ConfigOnly) || (licence.LicenceType == iLightLicense.LicenceTypes.Site)) {
						if(IsBetaExpired)
							return LicenceKeyCheckResult.Expired;
					}
					else
						return LicenceKeyCheckResult.InvalidForBeta;
                } else
                if (!(licence.LicenceType == iLightLicense.LicenceTypes.Commercial) &&
                    !(licence.LicenceType == iLightLicense.LicenceTypes.ConfigOnly) &&
                    !(licence.LicenceType == iLightLicense.LicenceTypes.Site))
					return LicenceKeyCheckResult.InvalidForProductVersion;
				// Outside beta, only Commercial, ConfigOnly and Site licences reach this point;
				// any other type returns InvalidForProductVersion.
				return LicenceKeyCheckResult.Valid;
			}
			return LicenceKeyCheckResult.InvalidLicenceKey;
		}


		#region public properties

		public iLightConfiguratorLicense Licence { get; private set; }

		public static LicenceController Instance
		{
			get { return LicenceController.instance; }
		}
		
		public bool IsBeta => false;

		public DateTime BetaExpirationDate {
			get {
				if(IsBeta) {
					return new DateTime(2014, 8, 30);
				}
				return DateTime.MaxValue;
			}
		}

		/// <summary>
		/// Counts from the date part of currentCheckedDate, which CheckExpirationDate sets, instead
		/// of from the clock.
		/// </summary>
		public TimeSpan BetaExpirationTimeLeft
		{ get { return BetaExpirationDate - currentCheckedDate.Date; } }

		public bool IsBetaExpired 
		{ 
			get 
			{
				// Days is 0 on the expiration day itself, so that day already counts as expired.
				if(IsBeta)
					return BetaExpirationTimeLeft.Days <= 0;
				return false;
			} 
		}

		public bool IsLicenceValid
		{
			get { return Licence != null && Licence.IsValid; }
		}

		public bool IsLicenceValidForProduct
		{
			// Re-runs the full product check on each read, so it follows the current Licence and
			// any beta expiry.
			get { return CheckIfLicenceIsValidForProduct(Licence) == LicenceKeyCheckResult.Valid; }
		}

		/// <summary>
		/// Maximum number of devices which can be added in the configurator. int.MaxValue = unlimited
		/// </summary>

		public int MaxDeviceCount {
			get {
				if (this.IsBeta)
					return 20;

                return int.MaxValue;
            }
		}
		#endregion



		public LicenceKeyCheckResult CheckAndAddLicenceKey(string ownerName, string licenceKey)
		{
			// Any exception while loading the key is reported as InvalidLicenceKey.
			try {
				iLightLicense licence = iLightLicense.LoadLicense(licenceKey, ownerName);
				if(licence is iLightConfiguratorLicense) {
					LicenceKeyCheckResult result = CheckIfLicenceIsValidForProduct(licence as iLightConfiguratorLicense);
					// On any result other than Valid, nothing is saved and the licence loaded
					// earlier stays in effect.
					if(result == LicenceKeyCheckResult.Valid) {
						licence.SaveInRegistry(REG_KEY_FENVOZO_ILIGHTCONFIGURATOR);
						this.Licence = (iLightConfiguratorLicense)licence;
					}
					return result;
				}
				// only for configurator license
				return LicenceKeyCheckResult.InvalidForProduct;
			}
			catch(Exception) {
				return LicenceKeyCheckResult.InvalidLicenceKey;
			}
		}
	}
}
