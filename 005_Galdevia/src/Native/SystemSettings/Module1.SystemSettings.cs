// Native functions of the system settings, under the names their callers use.
// What each does is read from its call sites.
using System;

namespace CoreServices
{
	public static unsafe partial class Module1
	{
		/// <summary>
		/// Whether a licence type is unknown to this configuration (ManagedCfgLicence suppresses
		/// such licences): nonzero when the type byte is no LicenceID. The second argument is the
		/// version to check against; -1 is the configuration's own.
		/// </summary>
		public static int aaev(byte licenceType, int version)
		{
			return Enum.IsDefined(typeof(LicenceID), (int)licenceType) ? 0 : 1;
		}

		/// <summary>
		/// Decodes the licence keys of the system into the licence records' type and status. The
		/// key decoding is not in the tree, so the records keep the type and status the
		/// configuration holds.
		/// </summary>
		public static void aagb(CfgSystem* system)
		{
		}

		/// <summary>
		/// Copies an encryption key (length and key bytes).
		/// </summary>
		public static void CopyCfgEncryptionKey(CfgEncryptionKey* to, CfgEncryptionKey* from)
		{
			*to = *from;
		}

		/// <summary>
		/// Copies a location's call admission limits.
		/// </summary>
		public static void CopyLocationRestriction(CfgLocationRestriction* to, CfgLocationRestriction* from)
		{
			*to = *from;
		}

		/// <summary>
		/// CfgTimeADSTDatePair constructor: a period with no dates and no offset.
		/// </summary>
		public static CfgTimeADSTDatePair* ConstructCfgTimeADSTDatePair(CfgTimeADSTDatePair* pair)
		{
			*pair = new CfgTimeADSTDatePair();
			return pair;
		}
	}

	/// <summary>
	/// Accessors of the telephony settings that ToXml reads through functions.
	/// </summary>
	public static unsafe class TelephonySettingsNative
	{
		public static byte GetRFC2833DefaultPayload(CfgTelephonySettings* settings)
		{
			return settings->m_RFC2833_Default_Payload;
		}

		public static byte GetAdvertiseCalleeStateToCallers(CfgTelephonySettings* settings)
		{
			return settings->m_bAdvertiseCalleeStateToCallers;
		}

		public static byte GetInternalRingOnTransfer(CfgTelephonySettings* settings)
		{
			return settings->m_bInternalTransfer;
		}
	}

	/// <summary>
	/// Constructors of civic address elements.
	/// </summary>
	public static unsafe class ApiWrapper
	{
		/// <summary>
		/// A new element of the type with a copy of the text.
		/// </summary>
		public static cCivicAddressElement* _new_cCivicAddressElement_int_LPWSTR(int caType, char* caString)
		{
			cCivicAddressElement* element = (cCivicAddressElement*)Module1.@new((uint)sizeof(cCivicAddressElement));
			element->CAType = caType;
			int i = 0;
			for (; i < 63 && caString != null && caString[i] != '\0'; i++)
				element->CAString[i] = caString[i];
			element->CAString[i] = '\0';
			return element;
		}

		/// <summary>
		/// A new element copied from another.
		/// </summary>
		public static cCivicAddressElement* _new_cCivicAddressElement_cCivicAddressElement(cCivicAddressElement* other)
		{
			cCivicAddressElement* element = (cCivicAddressElement*)Module1.@new((uint)sizeof(cCivicAddressElement));
			*element = *other;
			return element;
		}
	}

	/// <summary>
	/// Constructors of the proactive dialler's records.
	/// </summary>
	public static unsafe class AvScriptingManaged2
	{
		public static void* new_CfgProactiveIPOfficeServer()
		{
			return Module1.@new((uint)sizeof(CfgProactiveIPOfficeServer));
		}
	}

	/// <summary>
	/// Native memory of the E911 zones: blocks are zeroed, and a zone is constructed empty.
	/// </summary>
	public static unsafe class ManagedLibraryHelper
	{
		public static void* malloc(int size)
		{
			return Module1.@new((uint)size);
		}

		public static void free(void* block)
		{
			Module1.delete(block);
		}

		/// <summary>
		/// Constructs a zone in the block: no name, no stations and no trunks. The other two
		/// arguments are the native constructor's flags, unused here.
		/// </summary>
		public static CfgE911Zone* Ctor(CfgE911Zone* zone, int a, int b)
		{
			*zone = new CfgE911Zone();
			return zone;
		}
	}
}

namespace TransWrapLib
{
	/// <summary>
	/// Display names: when notranslation is set, records show their field names untranslated.
	/// </summary>
	public static class GenericTranslationHelper
	{
		public static bool notranslation;
	}
}
