/*
 * Names two suites as 0 and 1; crypto_suite_MAX takes 2, the count of members before it.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum CryptoSuiteSRTP
{
	crypto_suite_SHA_80,
	crypto_suite_SHA_32,
	crypto_suite_MAX
}
