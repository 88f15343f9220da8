using System;

namespace CoreServices
{
	// The targets of an incoming call route as the route's properties set them: target 0 holds
	// the day destination and fallback, target 1 the night service time profile and destination.
	// An empty value does not add a target the route does not have yet.
	public partial class ManagedCfgInCallRoute
	{
		private unsafe ICRTarget* Target(int index, string value)
		{
			if ((index >= _cfgInCallRoute->NoOfTargets) && !String.IsNullOrEmpty(value))
				_cfgInCallRoute->NoOfTargets = index + 1;
			if (index >= _cfgInCallRoute->NoOfTargets)
				return null;
			return (ICRTarget*)_cfgInCallRoute->Targets.AtIndex(index);
		}

		private unsafe void SetTargetDestination(int index, string value)
		{
			ICRTarget* target = Target(index, value);
			if (target != null)
				ManagedAssistant.CopyManagedString(target->ExtensionNumber.asCharPointer, value, 34);
		}

		private unsafe void SetTargetFallback(int index, string value)
		{
			ICRTarget* target = Target(index, value);
			if (target != null)
				ManagedAssistant.CopyManagedString(target->Fallback.asCharPointer, value, 34);
		}

		private unsafe void SetTargetTimeProfile(int index, string value)
		{
			ICRTarget* target = Target(index, value);
			if (target != null)
				ManagedAssistant.CopyManagedString(target->TimeProfile.asCharPointer, value, 16);
		}

		/// <summary>
		/// The route takes the given targets, in order (as many as it holds).
		/// </summary>
		private unsafe void SetTargets(ManagedICRTarget[] targets)
		{
			int count = Math.Min(targets.Length, ICRTargetList.MaxTargets);
			_cfgInCallRoute->NoOfTargets = count;
			for (int i = 0; i < count; i++)
			{
				ICRTarget* target = (ICRTarget*)_cfgInCallRoute->Targets.AtIndex(i);
				ManagedAssistant.CopyManagedString(target->TimeProfile.asCharPointer, targets[i].TimeProfile, 16);
				ManagedAssistant.CopyManagedString(target->ExtensionNumber.asCharPointer, targets[i].Destination, 34);
				ManagedAssistant.CopyManagedString(target->Fallback.asCharPointer, targets[i].Fallback, 34);
			}
		}

		/// <summary>
		/// Takes the mailbox as AutoRecMailBox shows it: a hunt group or remote user shown as
		/// "extension name" is kept by its name, any other text as it is.
		/// </summary>
		private unsafe void SetAutoRecMailBox(string value)
		{
			string name = value;
			if (!String.IsNullOrEmpty(value))
			{
				foreach (ManagedCfgHuntGroup group in _systemdata.HuntGroups())
				{
					if (group.ToString() == value)
						name = group.Name;
				}
				ManagedRemoteUser remoteUser = _systemdata.GetRemoteUserRecordByString(value);
				if (remoteUser != null)
					name = remoteUser.Name;
			}
			ManagedAssistant.CopyManagedString(_cfgInCallRoute->AutoRecordMailbox.asCharPointer, name, 16);
		}
	}
}
