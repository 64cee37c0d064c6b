/*
 * Event arguments that carry a single trial status value, which handlers read and write through
 * one property backed by a private field.
 */
using System;
using System.Security;
using System.Windows.Forms;
using System.Security.Cryptography;
using Microsoft.Win32; 

namespace wyDay.TurboActivate 
{ 
				   	public class StatusArgs : EventArgs 
	{
									public TA_TrialStatus Status
		{
			get { return trialStatus; }
			set { trialStatus = value; }
		}
		
				private TA_TrialStatus trialStatus;
			} 
} 
