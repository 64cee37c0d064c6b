/*
 * Defines an attribute for classes or structs whose instance constructor runs a shared initializer
 * and whose static constructor checks the public key token of an assembly found from a type
 * handle. That check runs before any instance of the attribute is created.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Net.Sockets;
using System.ServiceModel;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Guards
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
	internal sealed class PublicKeyGuardAttribute : Attribute
	{
		public PublicKeyGuardAttribute()
		{
			ClassSetup.AppInitializer.SLV0fFIsptsZtjvFft17();
		}

		static PublicKeyGuardAttribute()
		{
			string token = Convert.ToBase64String(Type.GetTypeFromHandle(Resources.ResourceTypes.e53w34m968awCm9P85taUZe(33554498)).Assembly.GetName().GetPublicKeyToken());
			// The Base64 token and a second string go through KeyValidator, and the result must
			// equal a fixed string; otherwise the static constructor enters a loop with no exit
			// condition.
			if (StringLookup.KeyValidator.Nf8xZpjt8X(token, "AKNHMLVi9") != "n1h4lBxR5Bq6oik1WMJqcO2n4CVMv2yQULEeRQ2wWBM=")
			{
				while (true)
				{
					StringLookup.KeyValidator.ce4DmfsmSrOT856tDgfrkMb();
				}
			}
		}
	}
}
