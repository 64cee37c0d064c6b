using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Quabedor.Shared.Utilities
{
	/// <summary>
	/// Static CAPICOM helpers that load a certificate file through a temporary in-memory store.
	/// </summary>
	public class CertificateUtil
	{
		static BooleanSwitch certDebugSwitch;

		static CertificateUtil()
		{
			certDebugSwitch = new System.Diagnostics.BooleanSwitch("certDebug", "Turns debugging of certificates on or off");
		}
		
		
		public static void ConvertToCer(string orignalFileName, string password, string newFileName)
		{
			CAPICOM.ICertificate2 laCert = null;
			FileStream lsFile = null;

			try
			{
				// Loading first makes a bad file or password fail before the target path is
				// touched.
				laCert = LoadCertificate(orignalFileName, password);
			}
			catch(Exception ex)
			{
				throw;
			}

			// Create, close and delete fails early if the path cannot be created. It also removes
			// any existing file at newFileName, even if Save then fails.
			lsFile = File.Create(newFileName);
			lsFile.Close();

			File.Delete(newFileName);

			try
			{
				// Writes only the end-entity certificate, in CER form.
				laCert.Save(newFileName, password, CAPICOM.CAPICOM_CERTIFICATE_SAVE_AS_TYPE.CAPICOM_CERTIFICATE_SAVE_AS_CER , CAPICOM.CAPICOM_CERTIFICATE_INCLUDE_OPTION.CAPICOM_CERTIFICATE_INCLUDE_END_ENTITY_ONLY );
			}
			catch(Exception ex)
			{
				throw;
			}
		}

		/// <summary>
		/// Converts a certificate file to .cer.
		/// </summary>
		/// <param name="orignalFileName">Fully qualified file name of the original certificate</param>
		/// <param name="newFileName">Fully qualified file name of the new cert</param>
		public static void ConvertToCer(string orignalFileName, string newFileName)
		{
			// Empty password for unprotected files.
			ConvertToCer(orignalFileName,"", newFileName);
		}


		/// <summary>
		/// Check if a certificate needs a password and a password is given if it is the correct one.
		/// </summary>
		/// <param name="certificateFileName"></param>
		/// <param name="password"></param>
		/// <returns>True if the password is correct or no password is required otherwise false is returned. If some other error occurs an exception is thrown</returns>
		public static bool IsValidPassword(string certificateFileName, string password)
		{
			try
			{
				// Only CertPasswordException gives false; a missing file or unreadable data
				// propagates.
				LoadCertificate(certificateFileName, password);
			}
			catch(CertPasswordException)
			{
				return false;
			}
			catch(Exception ex)
			{
				throw;
			}
			return true;
		}

		/// <summary>
		/// True only when loading with an empty password raises CertPasswordException. Other
		/// failures propagate.
		/// </summary>
		public static bool RequiresPassword(string certificateFileName)
		{
			CAPICOM.ICertificate2 cert = null;

			try
			{
				cert = LoadCertificate(certificateFileName, "");
				cert.GetInfo(CAPICOM.CAPICOM_CERT_INFO_TYPE.CAPICOM_CERT_INFO_ISSUER_SIMPLE_NAME);
			}
			catch(CertPasswordException)
			{
				return true;
			}
			catch(Exception ex)
			{
				throw;
			}
			return false;
		}

		/// <summary>
		/// Check if a certificate is valid.
		/// </summary>
		/// <param name="certificateFileName"></param>
		/// <returns></returns>
		public static bool IsCertificate(string certificateFileName)
        {
            return IsCertificate(certificateFileName, "");
        }

        /// <summary>
        /// A password failure still counts as a certificate, and only CertReadException gives
        /// false. A missing file and other errors propagate.
        /// </summary>
        public static bool IsCertificate(string certificateFileName, string password)
        {
            try{
				CAPICOM.ICertificate2 cert = LoadCertificate(certificateFileName, password);
			}
			catch(CertPasswordException){
				return true;
			}
			catch(CertReadException){
				return false;
			}

			return true;

		}

		/// <summary>
		/// Returns the subject name of the certificate, i.e. the name of the subject that owns the cert. This is typically a company name.
		/// </summary>
		/// <param name="certificateFileName"></param>
		/// <returns></returns>
		public static string GetSubjectName(string certificateFileName, string password)
		{
			CAPICOM.ICertificate2 cert = null;
			try
			{
				cert = LoadCertificate(certificateFileName,password);
			}
			catch(Exception ex)
			{
				throw;
			}

			return cert.GetInfo(CAPICOM.CAPICOM_CERT_INFO_TYPE.CAPICOM_CERT_INFO_SUBJECT_SIMPLE_NAME);;
		}

		/// <summary>
		/// Returns subject name of an unprotected certificate. See <see cref="GetSubjectName(string, string)"/> for more info.
		/// </summary>
		/// <param name="certificateFileName"></param>
		/// <returns></returns>
		public static string GetSubjectName(string certificateFileName)
		{
			return GetSubjectName(certificateFileName, "");
		}

		/// <summary>
		/// Throws FileNotFoundException before loading. Maps the two listed COM codes to
		/// CertPasswordException and CertReadException and rethrows any other error unchanged. A
		/// null password is treated as empty.
		/// </summary>
		private static CAPICOM.ICertificate2 LoadCertificate(string fileName, string password)
		{
			CAPICOM.StoreClass store = new CAPICOM.StoreClass();
			CAPICOM.ICertificate2 cert = null;
			
			if(!File.Exists(fileName))
			{
				throw new FileNotFoundException(fileName + " could not be found", fileName);
			}

			try
			{
				// A memory store, so nothing is added to the user's certificate stores.
				store.Open(CAPICOM.CAPICOM_STORE_LOCATION.CAPICOM_MEMORY_STORE, "first", CAPICOM.CAPICOM_STORE_OPEN_MODE.CAPICOM_STORE_OPEN_READ_WRITE);
				store.Load(fileName, password == null ? "" : password, CAPICOM.CAPICOM_KEY_STORAGE_FLAG.CAPICOM_KEY_STORAGE_DEFAULT);
			}
			catch(COMException ex)
			{
				switch(ex.ErrorCode) 
				{
					case unchecked((int)0x80070056):
						// Bad password
						throw new CertPasswordException("Password is missing or incorrect", ex);
					case unchecked((int)0x80092009):
						// Unable to read the certificate
						throw new CertReadException("Unable to read certificate", ex);
					default:
						throw;
				}
			}
			catch(Exception ex)
			{
				throw;
			}

			try
			{
				// CAPICOM collections start at 1, so this takes the first certificate in the file
				// and ignores any others.
				cert = (CAPICOM.ICertificate2) store.Certificates[1];
			}
			catch(Exception ex)
			{
				throw;
			}

			return cert;
		}

		/// <summary>
		/// Opens the CAPICOM certificate dialog for the file; load errors reach the caller.
		/// </summary>
		public static void ShowCert(string fileName, string password)
		{
			CAPICOM.ICertificate2 cert = null;
			try
			{
				cert = LoadCertificate(fileName, password);
				cert.Display();
			}
			catch(Exception ex)
			{
				throw;
			}
		}
	}

	#region Exceptions
	/// <summary>
	/// The exception that is thrown if a certificate password is needed but not supplied or if the wrong password is supplied.
	/// </summary>
	public class CertPasswordException : System.ApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public CertPasswordException(string message, Exception innerException) : base(message, innerException){}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message"></param>
		public CertPasswordException(string message) : base(message){}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public CertPasswordException() :base(){}
	}	

	/// <summary>
	/// The exception that is thrown if a certificate cannot not be read.
	/// </summary>
	public class CertReadException : System.ApplicationException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public CertReadException() : base() {}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public CertReadException(string message, Exception innerException) : base(message, innerException) {}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message"></param>
		public CertReadException(string message) : base(message) {}

	}
	#endregion
}
