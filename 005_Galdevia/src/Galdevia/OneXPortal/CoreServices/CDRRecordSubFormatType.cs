/*
 * Names the record sub-format choices: cdrNORMAL is 0, cdrENHANCED 1, cdrISDN 2.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum CDRRecordSubFormatType
{
	cdrNORMAL,
	cdrENHANCED,
	cdrISDN
}
