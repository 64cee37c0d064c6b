/*
 * Holds license state for one session: trial, activation, lock and network flags, counters,
 * limits, expiry, hardware id, product key and a feature list. Properties and Get/Set pairs read
 * and write backing fields directly, with no validation. ReadStoredKey and WriteStoredKey reach
 * persisted license data through LicenseKeyProvider while holding its SyncRoot lock. Each one
 * initializes the provider, then merges the primary store, the assembly folder and common data, in
 * that order, into one LicenseData passed by reference. Both methods swallow every exception.
 */
using System;
using System.Collections;
using LicenseCheck;
using Storage;

namespace LicenseModels
{
	internal class SessionContext
	{
		private DateTime expirationDate;

		private bool isTrial;

		private bool isActivated;

		private int expirationDays;

		private int gracePeriod;

		private int executions;

		private int timeout;

		private int executionLimit;

		private bool isLocked;

		private bool isDemo;

		private int runtime;

		private bool isCounted;

		private int globalTime;

		private int timeLimit;

		private int instances;

		private bool isNetwork;

		private bool isOffline;

		private bool isRegistered;

		private string hardwareId;

		/// <summary>
		/// Created empty by the constructor, so it is non-null until SetFeatures passes null.
		/// </summary>
		private SortedList features;

		private SessionState licenseType;

		private SessionState statusLevel;

		private SessionState changeLevel;

		private StorageKind keyInfo;

		private bool isUpgradable;

		private string licenseServer;

		private bool floatingLicense;

		private string productKey;

		private bool isSigned;

		private bool isSilent;

		private bool isProtected;

		private bool isStrict;

		private bool isVerbose;

		private bool isRemote;

		private bool isLogging;

		public bool FloatingLicense
		{
			get
			{
				return floatingLicense;
			}
			set
			{
				floatingLicense = value;
			}
		}

		public string LicenseServer
		{
			get
			{
				return licenseServer;
			}
			set
			{
				licenseServer = value;
			}
		}

		public DateTime ExpirationDate
		{
			get
			{
				return expirationDate;
			}
			set
			{
				expirationDate = value;
			}
		}

		public int ExpirationDays
		{
			get
			{
				return expirationDays;
			}
			set
			{
				expirationDays = value;
			}
		}

		public int Executions
		{
			get
			{
				return executions;
			}
			set
			{
				executions = value;
			}
		}

		public int Runtime
		{
			get
			{
				return runtime;
			}
			set
			{
				runtime = value;
			}
		}

		public int GlobalTime
		{
			get
			{
				return globalTime;
			}
			set
			{
				globalTime = value;
			}
		}

		public int Instances
		{
			get
			{
				return instances;
			}
			set
			{
				instances = value;
			}
		}

		public string HardwareID
		{
			get
			{
				return hardwareId;
			}
			set
			{
				hardwareId = value;
			}
		}

		/// <summary>
		/// Goes through the FloatingLicense property, so it returns the same field the property
		/// exposes.
		/// </summary>
		public bool GetFloatingLicense()
		{
			return FloatingLicense;
		}

		public void SetFloatingLicense(bool value)
		{
			FloatingLicense = value;
		}

		public string GetProductKey()
		{
			return productKey;
		}

		public void SetProductKey(string value)
		{
			productKey = value;
		}

		public SessionState GetLicenseType()
		{
			return licenseType;
		}

		public void SetLicenseType(SessionState value)
		{
			licenseType = value;
		}

		public SessionState GetStatusLevel()
		{
			return statusLevel;
		}

		public void SetStatusLevel(SessionState value)
		{
			statusLevel = value;
		}

		public SessionState GetChangeLevel()
		{
			return changeLevel;
		}

		public void SetChangeLevel(SessionState value)
		{
			changeLevel = value;
		}

		public StorageKind GetKeyInfo()
		{
			return keyInfo;
		}

		public void SetKeyInfo(StorageKind value)
		{
			keyInfo = value;
		}

		public bool GetIsUpgradable()
		{
			return isUpgradable;
		}

		public void SetIsUpgradable(bool value)
		{
			isUpgradable = value;
		}

		public bool GetIsTrial()
		{
			return isTrial;
		}

		public void SetIsTrial(bool value)
		{
			isTrial = value;
		}

		public bool GetIsActivated()
		{
			return isActivated;
		}

		public void SetIsActivated(bool value)
		{
			isActivated = value;
		}

		public int GetGracePeriod()
		{
			return gracePeriod;
		}

		public void SetGracePeriod(int value)
		{
			gracePeriod = value;
		}

		public int GetExecutionLimit()
		{
			return executionLimit;
		}

		public void SetExecutionLimit(int value)
		{
			executionLimit = value;
		}

		public bool GetIsLocked()
		{
			return isLocked;
		}

		public void SetIsLocked(bool value)
		{
			isLocked = value;
		}

		public bool GetIsDemo()
		{
			return isDemo;
		}

		public void SetIsDemo(bool value)
		{
			isDemo = value;
		}

		public bool GetIsCounted()
		{
			return isCounted;
		}

		public void SetIsCounted(bool value)
		{
			isCounted = value;
		}

		public int GetTimeLimit()
		{
			return timeLimit;
		}

		public void SetTimeLimit(int value)
		{
			timeLimit = value;
		}

		public bool GetIsNetwork()
		{
			return isNetwork;
		}

		public void SetIsNetwork(bool value)
		{
			isNetwork = value;
		}

		public bool GetIsOffline()
		{
			return isOffline;
		}

		public void SetIsOffline(bool value)
		{
			isOffline = value;
		}

		/// <summary>
		/// Returns the StoredKey from the merged license data, or string-table entry 81 if any step
		/// throws.
		/// </summary>
		public string ReadStoredKey()
		{
			try
			{
				// Holding SyncRoot keeps this load from interleaving with WriteStoredKey's
				// load-modify-save or with other users of the same lock.
				lock (LicenseKeyProvider.SyncRoot)
				{
					LicenseKeyProvider.Initialize(true);
					// Starts as null. Each loader takes it by reference and may assign or fill it,
					// so later stores work on what earlier ones produced.
					LicenseKeyProvider.LicenseData data = default(LicenseKeyProvider.LicenseData);
					LicenseKeyProvider.LoadFromPrimaryStore(ref data, null, true);
					LicenseKeyProvider.LoadFromAssemblyFolder(ref data, GetType(), null);
					LicenseKeyProvider.LoadFromCommonData(ref data, null, true);
					// If no store produced data, a new LicenseData supplies its default StoredKey.
					if (data == null)
					{
						data = new LicenseKeyProvider.LicenseData();
					}
					return data.StoredKey;
				}
			}
			catch
			{
			}
			// Also reached when Initialize or a loader throws, so callers cannot tell a failure
			// from a stored value.
			return StringTable.GetString(81);
		}

		/// <summary>
		/// Loads the merged data first so its other fields are saved back unchanged, then replaces
		/// StoredKey and writes to every store. Exceptions are swallowed, so the caller cannot tell
		/// whether the save happened.
		/// </summary>
		public void WriteStoredKey(string value)
		{
			try
			{
				lock (LicenseKeyProvider.SyncRoot)
				{
					LicenseKeyProvider.Initialize(true);
					LicenseKeyProvider.LicenseData data = default(LicenseKeyProvider.LicenseData);
					LicenseKeyProvider.LoadFromPrimaryStore(ref data, null, true);
					LicenseKeyProvider.LoadFromAssemblyFolder(ref data, GetType(), null);
					LicenseKeyProvider.LoadFromCommonData(ref data, null, true);
					if (data == null)
					{
						data = new LicenseKeyProvider.LicenseData();
					}
					data.StoredKey = value;
					LicenseKeyProvider.SaveToAllStores(ref data, GetType(), true, null);
				}
			}
			catch
			{
			}
		}

		public bool GetIsRegistered()
		{
			return isRegistered;
		}

		public void SetIsRegistered(bool value)
		{
			isRegistered = value;
		}

		/// <summary>
		/// Returns the live list, not a copy, so changes made by the caller alter this context.
		/// </summary>
		public SortedList GetFeatures()
		{
			return features;
		}

		public void SetFeatures(SortedList value)
		{
			features = value;
		}

		public bool GetIsSigned()
		{
			return isSigned;
		}

		public void SetIsSigned(bool value)
		{
			isSigned = value;
		}

		public bool GetIsSilent()
		{
			return isSilent;
		}

		public void SetIsSilent(bool value)
		{
			isSilent = value;
		}

		public bool GetIsProtected()
		{
			return isProtected;
		}

		public void SetIsProtected(bool value)
		{
			isProtected = value;
		}

		public bool GetIsStrict()
		{
			return isStrict;
		}

		public void SetIsStrict(bool value)
		{
			isStrict = value;
		}

		public bool GetIsVerbose()
		{
			return isVerbose;
		}

		public void SetIsVerbose(bool value)
		{
			isVerbose = value;
		}

		public bool GetIsRemote()
		{
			return isRemote;
		}

		public void SetIsRemote(bool value)
		{
			isRemote = value;
		}

		public bool GetIsLogging()
		{
			return isLogging;
		}

		public void SetIsLogging(bool value)
		{
			isLogging = value;
		}

		public int GetTimeout()
		{
			return timeout;
		}

		public void SetTimeout(int value)
		{
			timeout = value;
		}

		/// <summary>
		/// Expiry defaults to the local time of construction. The hardware id comes from
		/// LicenseKeyProvider.TemplateTokens. The license server and product key both start from
		/// string-table entry 7942.
		/// </summary>
		internal SessionContext()
		{
			expirationDate = DateTime.Now;
			hardwareId = LicenseKeyProvider.TemplateTokens.HardwareId;
			features = new SortedList();
			licenseServer = StringTable.GetString(7942);
			productKey = StringTable.GetString(7942);
		}
	}
}
