using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CoreServices
{
	/// <summary>
	/// Native functions of the user rights, hunt group, short code and park-and-page records.
	/// </summary>
	public static unsafe partial class Module1
	{
		/// <summary>
		/// Length of an extension number in characters.
		/// </summary>
		public const uint EXTN_NUMBER_LEN = 16;

		/// <summary>
		/// The text a SIP field of a hunt group takes when nothing else fills it.
		/// </summary>
		public static readonly char* SIP_DEFAULT1 = (char*)Marshal.StringToHGlobalUni("SIP Default 1");

		/// <summary>
		/// The hunt group records of the configuration, which FindHuntGroupByExtn searches. The system adds each
		/// CfgHuntGroup it creates or loads and removes each one it deletes.
		/// </summary>
		public static readonly List<IntPtr> HuntGroups = new List<IntPtr>();

		#region User rights call bar

		public static bool GetCallBar(CfgUserRestrictions* rights)
		{
			return rights->UserStatus == (int)CfgUser.PhoneUserStatus.UserCallBar;
		}

		public static void SetCallBar(CfgUserRestrictions* rights)
		{
			rights->UserStatus = (int)CfgUser.PhoneUserStatus.UserCallBar;
		}

		public static void ClearCallBar(CfgUserRestrictions* rights)
		{
			rights->UserStatus = 0;
		}

		#endregion

		#region Hunt groups

		/// <summary>Profile of a hunt group.</summary>
		public static CfgHuntGroup.GroupProfile GetHuntGroupProfile(CfgHuntGroup* group)
		{
			return group->Profile;
		}

		/// <summary>Sets the profile of a hunt group.</summary>
		public static void SetHuntGroupProfile(CfgHuntGroup* group, CfgHuntGroup.GroupProfile profile)
		{
			group->Profile = profile;
		}

		/// <summary>Ring tone plan override source of a hunt group.</summary>
		public static byte GetHuntGroupRingTonePlanOverrideSource(CfgHuntGroup* group)
		{
			return group->RingTonePlanOverrideSource;
		}

		/// <summary>Sets the ring tone plan override source of a hunt group.</summary>
		public static void SetHuntGroupRingTonePlanOverrideSource(CfgHuntGroup* group, byte source)
		{
			group->RingTonePlanOverrideSource = source;
		}

		/// <summary>
		/// The hunt group with the extension, or null.
		/// </summary>
		public static CfgHuntGroup* FindHuntGroupByExtn(char* extn, int a, int b, bool c, int d)
		{
			string wanted = new string(extn);
			foreach (IntPtr p in HuntGroups)
			{
				CfgHuntGroup* group = (CfgHuntGroup*)p;
				if (new string(group->Extn) == wanted)
					return group;
			}
			return null;
		}

		/// <summary>
		/// Fills a new member entry with the text and appends it to the member list.
		/// </summary>
		public static void AddStringListEntry(CfgString* member, CfgStringList* list, char* text)
		{
			member->ctor(list, text);
		}

		/// <summary>
		/// The member entry of the extension, enabled ("201") or disabled ("*201"), or null.
		/// </summary>
		public static CfgString* FindHuntGroupMember(CfgHuntGroup* group, char* extn, int a, int b)
		{
			string wanted = new string(extn);
			for (CfgString* member = group->GroupMembers.first; member != null; member = member->next)
			{
				if (new string(member->text).TrimStart('*') == wanted)
					return member;
			}
			return null;
		}

		/// <summary>
		/// Enables or disables the member of the extension by its leading "*"; 1 when the member
		/// exists, else 0.
		/// </summary>
		public static int EnableHuntGroupMember(CfgHuntGroup* group, char* extn, int enabled, int a)
		{
			CfgString* member = FindHuntGroupMember(group, extn, 0, 1);
			if (member == null)
				return 0;
			string text = (enabled != 0 ? "" : "*") + new string(extn);
			int i = 0;
			for (; i < text.Length && i < 63; i++)
				member->text[i] = text[i];
			member->text[i] = '\0';
			return 1;
		}

		/// <summary>
		/// True when the address a hunt group was last reached from is this system itself, which
		/// is the case when no other source (no address family, no IPv4 address) was recorded.
		/// </summary>
		public static bool IsLocalSource(CfgSystem* godSystem, OSSockAddr* address)
		{
			return address->family == 0 && address->ipv4Address == 0;
		}

		/// <summary>
		/// True when a system record is present to own local groups.
		/// </summary>
		public static bool HasSystemRecord(CfgSystem* godSystem)
		{
			return godSystem != null;
		}

		#endregion

		#region Park and page

		/// <summary>
		/// Constructs park-and-page settings in place: no numbers, the retry timeout in seconds and
		/// the retry count.
		/// </summary>
		public static CfgParkAndPageInfo* ConstructCfgParkAndPageInfo(CfgParkAndPageInfo* info, int a, int retryTimeout, int retryCount, int b)
		{
			*info = default(CfgParkAndPageInfo);
			info->RetryTimeout = (ushort)retryTimeout;
			info->RetryCount = (ushort)retryCount;
			return info;
		}

		/// <summary>
		/// Copies park-and-page settings from source to target.
		/// </summary>
		public static CfgParkAndPageInfo* CopyCfgParkAndPageInfo(CfgParkAndPageInfo* target, CfgParkAndPageInfo* source)
		{
			*target = *source;
			return target;
		}

		#endregion
	}
}
