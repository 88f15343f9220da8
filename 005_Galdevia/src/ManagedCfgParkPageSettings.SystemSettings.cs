/*
 * Converts the central park targets between the native Targets text, where each target is written
 * as name#number and ended by ~, and a list of ManagedParkTarget objects; the getter parses that
 * text, and the setter rebuilds the whole text.
 */
using System.Collections;

// The central park targets, held in the native settings as "name#number~" text.
public unsafe partial class ManagedCfgParkPageSettings
{
	public ArrayList CentralParkTargetList
	{
		get
		{
			ArrayList targets = new ArrayList();
			foreach (string target in new string(_mParkPageSettings->Targets).Split('~'))
			{
				// For example, "A#100~B#200~" splits into "A#100", "B#200" and an empty last
				// piece, which this check skips.
				if (target != "")
				{
					string[] values = target.Split('#');
					targets.Add(new ManagedParkTarget(values[0], values[1], true));
				}
			}
			return targets;
		}
		set
		{
			string text = "";
			foreach (ManagedParkTarget target in value)
			{
				text += target.Name + "#" + target.Number + "~";
			}
			// An empty list writes empty text, which the getter reads back as no targets.
			ManagedAssistant.CopyManagedString(_mParkPageSettings->Targets, text, 512);
		}
	}
}
