/*
 * Names three activation sources; Inbuilt is pinned to 0, so an unset value means Inbuilt, while
 * ExternalAssembly and HDD take 1 and 2.
 */
namespace Activation
{
	internal enum ActivationSource
	{
		[System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
		Inbuilt = 0,

		[System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
		ExternalAssembly,

		[System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
		HDD
	}
}
