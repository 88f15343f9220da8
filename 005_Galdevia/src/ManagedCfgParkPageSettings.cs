/*
 * Wraps native park-and-page settings: a central park mask stored as text 4 bytes into the record,
 * plus a list of park targets exposed as CentralParkTargetList. The same data moves in two forms,
 * a single-line string shaped mask!name#number~ whose header comes from
 * ParknPagePageParameterNames, and XML elements written and read by the ToXml and FromXml pair.
 * Readers that find targets replace the whole list rather than merging entries.
 */
using System;
using System.Xml;
using System.Collections;
using System.Runtime.InteropServices;

public unsafe partial class ManagedCfgParkPageSettings
{
	private CfgParkPageSettings* _mParkPageSettings;
	private ManagedCfgSystem _mSystem;

	public ManagedCfgParkPageSettings(ManagedCfgSystem sys, CfgParkPageSettings* mParkPageSettings) : base()
	{
		_mSystem = sys;
		_mParkPageSettings = mParkPageSettings;
	}

	public string CentralParkMask
	{
		get
		{
            return new string((char*)((byte*)_mParkPageSettings + 4));
		}
		set
		{
            ManagedAssistant.CopyManagedString((char*)((byte*)_mParkPageSettings + 4), value, 17);
		}
	}

    /// <summary>
    /// Every target ends with "~", so mask "7*" with targets A/201 and B/202 gives
    /// "7*!A#201~B#202~".
    /// </summary>
    public string ToSingleBarParknPageSettings_v9onwards()
    {
        string s;
        string delimiter = "#";
        s = String.Empty;
        string centralmask = new string((char*)((byte*)_mParkPageSettings + 4));
        s += centralmask.ToString();
        s += "!";
        foreach (ManagedParkTarget target in CentralParkTargetList)
        {
            s += target.Name + delimiter;
            s += target.Number;
            s += "~";
        }
        return s;
    }

    public void FromSingleBarParknPageSettings_v9onwards(string value)
    {
        string[] mSplitValues;
        string str2 = "";
        char delimiter1 =  '!';
        mSplitValues = value.Split(delimiter1);
        // Input without exactly one "!" changes nothing; an empty part after "!" sets the mask but
        // keeps the existing targets.
        if (mSplitValues.Length == 2)
        {
            ManagedAssistant.CopyManagedString((char*)((byte*)_mParkPageSettings + 4), mSplitValues[0], 17);
            str2 = mSplitValues[1];
        }
        if (str2 != "")
        {         
            ArrayList targets = new ArrayList();

            char char2String = '~';

            string[] stringValues;
            stringValues = str2.Split(char2String);
            for (int i = 0; i < stringValues.Length; ++i)
            {
                string str = stringValues[i];
                // Skips the empty piece left by the trailing "~"; a piece without "#" makes
                // values[1] throw IndexOutOfRangeException, and names containing the separators
                // are split at them.
                if (str != "")
                {
                    string[] values;
                    char  delimiter = '#';
                    values = str.Split(delimiter);
                    // Targets read from the string are always enabled.
                    ManagedParkTarget newTarget = new ManagedParkTarget(values[0], values[1], true);
                    targets.Add(newTarget);
                }
            }
            CentralParkTargetList = targets;
        }
    }

    /// <summary>
    /// Header in the same shape as one string entry, giving
    /// "CentralParkMask!TargetName#TargetNumber~".
    /// </summary>
    public static string ParknPagePageParameterNames()
    {
        string paramNames;
        string delimiter = "#";
        paramNames = String.Empty;
        paramNames = paramNames + "CentralParkMask";
        paramNames = paramNames + "!";
        paramNames = paramNames + "TargetName" + delimiter;
        paramNames = paramNames + "TargetNumber";
        paramNames = paramNames + "~";
        return paramNames;
    }

    public void ParknPageSettingsToXml(ManagedXMLWriter writer)
    {
        // This object becomes the writer's current object while writing and the previous one is
        // restored afterwards, leaving the caller's context as it was; no enclosing element is
        // written here.
        object previousObject = writer.GetObject();
        writer.SetObject(this);

        string mask = new string((char*)((byte*)_mParkPageSettings + 4));
        writer.WriteElement("CentralParkMask", mask.ToString());
        writer.WriteStartElement("TargetList");
        foreach (ManagedParkTarget target in this.CentralParkTargetList)
        {
            writer.WriteStartElement("Target");
            writer.WriteElement("TargetName", target.Name.ToString());
            writer.WriteElement("TargetNumber", target.Number.ToString());
            writer.WriteEndElement();
        }
        writer.WriteEndElement();

        writer.SetObject(previousObject);
    }

	public void ParknPageSettingsFromXml(XmlNode node, [MarshalAs(UnmanagedType.U1)] bool bMerge)
	{
		if (node != null)
		{
			XmlNodeConfigReader configReader = new XmlNodeConfigReader(node);
            string mask = new string((char*)((byte*)_mParkPageSettings + 4));


            // The current mask is the default, so a missing CentralParkMask element copies the
            // same value back.
            string cpMask = configReader.SelectXmlElementValue(mask, "CentralParkMask");

            ManagedAssistant.CopyManagedString((char*)((byte*)_mParkPageSettings + 4), cpMask, 17);
			// A missing TargetList keeps the existing targets.
			XmlNode targetListNode = node.SelectSingleNode("TargetList");
			if (targetListNode == null)
				return;
			XmlNodeList targetNodes = targetListNode.SelectNodes("Target");
			// An empty TargetList element yields an empty list and clears the targets; a Target
			// missing a name or number gets an empty string from the default ManagedParkTarget.
			ArrayList targets = new ArrayList();

			foreach (XmlNode targetnode in targetNodes)
			{
				ManagedParkTarget target = new ManagedParkTarget() ;
				configReader = new XmlNodeConfigReader(targetnode);

				target.Name = configReader.SelectXmlElementValue(target.Name,"TargetName");
				target.Number = configReader.SelectXmlElementValue(target.Number,"TargetNumber");
				targets.Add(target);
			}
            this.CentralParkTargetList = targets;
		}
	}

}
