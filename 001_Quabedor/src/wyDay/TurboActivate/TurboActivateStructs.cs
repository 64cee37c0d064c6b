/*
 * Defines the enums passed to and returned from TurboActivate calls: activation scope and trial
 * options, trial expiry reasons, genuineness results and date-check flags.
 */
using System;

namespace wyDay.TurboActivate
{
	/// <summary>
	/// Each value is a separate bit, so options combine by bitwise OR, e.g. TA_USER |
	/// TA_VERIFIED_TRIAL gives 0x22.
	/// </summary>
	[Flags()]
	public enum TA_Flags : uint
	{
		TA_SYSTEM               = 0x01,
		TA_USER                 = 0x02,
		TA_DISALLOW_VM          = 0x04,
		TA_UNVERIFIED_TRIAL     = 0x10,
		TA_VERIFIED_TRIAL       = 0x20
	}

	public enum TA_TrialStatus : uint
	{
		TA_CB_EXPIRED           = 0,
		TA_CB_EXPIRED_FRAUD     = 1
	}
	
	public enum IsGenuineResult
	{
		Genuine                 = 0,
		GenuineFeaturesChanged  = 1,
		NotGenuine              = 2,
		NotGenuineInVM          = 3,
		InternetError           = 4
	}
	
	[Flags()]
	public enum TA_DateCheckFlags : uint
	{
		TA_HAS_NOT_EXPIRED      = 0x01
	}
}
