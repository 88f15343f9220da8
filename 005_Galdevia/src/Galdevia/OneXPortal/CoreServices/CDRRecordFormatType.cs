/*
 * Names the choices of record format as integers 0 through 9, cdrPRINTER being 0.
 */
namespace Galdevia.OneXPortal.CoreServices;

public enum CDRRecordFormatType
{
	cdrPRINTER,
	cdr59CHAR,
	cdrEXPANDED,
	cdrLSU,
	cdrLSUEXPANDED,
	cdrINTDIRECT,
	cdrINTISDN,
	cdrINTPROCESS,
	cdrTELESEER,
	cdrUNFORMATTED
}
