/*
 * Wraps a native park-and-page record through a pointer, reading and writing its fields at fixed
 * byte offsets. Getters and ToXml pass stored numbers through TranslateNumber to show user or hunt
 * group text, while setters and FromXml pass incoming text through LookupNumber before copying it
 * back; both use the owning ManagedCfgSystem. ToXml and ToSingleBarString emit the same five
 * values in the order ParameterNames lists. Clone returns a copy backed by its own native
 * allocation.
 */
using System;
using System.Xml;
using System.Collections;

public unsafe partial class ManagedCfgParkAndPage
{
	public ManagedCfgParkAndPage(ManagedCfgSystem sys, CfgParkAndPageInfo* mPageAndParkInfo) : base()
	{
		_mSystem = sys;
		_mPageAndParkInfo = mPageAndParkInfo;
	}

    public object Clone()
    {
        CfgParkAndPageInfo* pPageAndParkInfo;
        // Allocates 116 bytes of native memory for the copy; the constructed flag lets the finally
        // block free it only if construction throws.
        CfgParkAndPageInfo* pMemory = (CfgParkAndPageInfo*)Module1.@new(116u);
        bool constructed = false;
        try
        {
            if (pMemory != null)
            {
                pPageAndParkInfo = Module1.ConstructCfgParkAndPageInfo(pMemory, 0, 15, 0, 0);
            }
            else
            {
                pPageAndParkInfo = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(pMemory);
            }
        }
        Module1.CopyCfgParkAndPageInfo(pPageAndParkInfo, _mPageAndParkInfo);
        return new ManagedCfgParkAndPage(_mSystem, pPageAndParkInfo);
    }

    public string PagingNumber
    {
        get
        {
            // Shows the stored extension as the matching user's text or hunt group name, or as
            // stored when neither matches.
            return this.TranslateNumber(new string((char*)_mPageAndParkInfo));
        }
        set
        {
            // Incoming display text is mapped back through LookupNumber before being copied in
            // with a limit argument of 22.
            ManagedAssistant.CopyManagedString((char*)_mPageAndParkInfo, this.LookupNumber(value), 22);
        }
	}

	public string TransferNumber
	{
		get
		{
			return new string((char*)_mPageAndParkInfo);
		}
		set
		{
            ManagedAssistant.CopyManagedString((char*)_mPageAndParkInfo, value, 22);
		}
	}

    public string RetryTimeout
    {
        get
        {
            // The stored value is whole seconds, shown as m:ss; for example 125 gives minutes 2
            // and seconds 5, so "2:05".
            ushort seconds = *(ushort*)((byte*)_mPageAndParkInfo + 44);
            int minutes;
            minutes = Math.Abs(seconds/60);
            int seconds1 = seconds % 60;

            return String.Format("{0:d1}:{1:d2}", minutes,seconds1);
        }
        set
        {
            SetRetryTimeout(value);
        }
    }

	public int RetryCount
	{
		get
		{
			// Read as unsigned but written as signed 16 bits, so a set value keeps only its low 16
			// bits: 70000 reads back as 4464 and -1 as 65535.
			return *(ushort*)((byte*)_mPageAndParkInfo + 46);
		}
		set
		{
			*(short*)((byte*)_mPageAndParkInfo + 46) = (short)value;
		}
	}

	public string FallbackNumber
	{
		get
		{
            return new string((char*)((byte*)_mPageAndParkInfo + 48));
		}
		set
		{
			ManagedAssistant.CopyManagedString((char*)((byte*)_mPageAndParkInfo + 48), value, 34);
		}
	}

	public CfgParkAndPageInfo* PageAndParkInfo
	{
		get
		{
			return _mPageAndParkInfo;
		}
	}

	public void ToXml(ManagedXMLWriter writer, string ParkAndPageId)
	{
		writer.WriteStartElement("ParkAndPage");

		writer.WriteElement("ParkAndPageId", ParkAndPageId);

		//At the config level a 2 word number is stored else a single word number
		//is stored. The hunt group name is displayed for a 2 word number
		string[] tokens;
		char[] separator = new char[] {' '};
        // With a two-word translated name only the first word is written, so "Sales Team" becomes
        // "Sales".
        tokens = this.TranslateNumber(new string((char*)_mPageAndParkInfo)).Split(separator);
		if (tokens.Length == 2)
		{
			writer.WriteElement("PagingNumber", tokens[0]);
		}
		else
		{
            string pagingNumber = TranslateNumber(new string((char*)_mPageAndParkInfo));
			writer.WriteElement("PagingNumber", pagingNumber);
		}
        string transferNumber = new string((char*)_mPageAndParkInfo);
		writer.WriteElement("CentrexTransferNumber", transferNumber);
		writer.WriteElement("PNPFallBackNumber", "");
		char[] timeSeparator = new char[] {':'};
		// Turns the m:ss text back into total seconds, so "2:05" is written as 125.
		tokens = RetryTimeout.Split(timeSeparator);
		if (tokens.Length > 1)
		{
            int min2Seconds = Convert.ToInt32(tokens[0]) * 60;
			writer.WriteElement("RetryTimeout", Convert.ToString(Convert.ToInt32(tokens[1]) + min2Seconds));
		}
        int retryCount = *(ushort*)((byte*)_mPageAndParkInfo + 46);
        writer.WriteElement("RetryCount", retryCount.ToString());
        writer.WriteEndElement();
    }

	public void FromXml(XmlNode node)
	{
		if (node != null)
		{
			XmlNodeConfigReader configReader = new XmlNodeConfigReader(node);

            // "Not Set" marks a missing element, so absent elements leave the native fields
            // unchanged; an element whose text is literally "Not Set" is treated the same way.
            string pagingNumber = configReader.SelectXmlElementValue("Not Set", "PagingNumber");

			if (pagingNumber != "Not Set")
			{
				ManagedAssistant.CopyManagedString((char*)_mPageAndParkInfo, LookupNumber(pagingNumber), 22);
			}
			
			string transferNumber = configReader.SelectXmlElementValue("Not Set", "CentrexTransferNumber");
			
			if (transferNumber != "Not Set")
			{
				ManagedAssistant.CopyManagedString((char*)_mPageAndParkInfo, transferNumber, 22);
			}

			string retryTimeout = configReader.SelectXmlElementValue("Not Set", "RetryTimeout");
			if (retryTimeout != "Not Set")
			{
				// Seconds are reshaped into m:ss for the RetryTimeout setter, for example "125"
				// gives "2:05"; text that is not a number, or above 32767, makes Convert.ToInt16
				// throw.
				short seconds = Convert.ToInt16(retryTimeout);
				int min = seconds/60;
                int sec = seconds - min * 60;
				RetryTimeout = Convert.ToString(min) + ":" + sec.ToString("00");
			}

			string retries = configReader.SelectXmlElementValue("Not Set", "RetryCount");
			if (retries != "Not Set")
			{
				// Parsed as signed 16 bits, so counts above 32767 throw OverflowException even
				// though the getter reads the field as unsigned.
				short aValue = Convert.ToInt16(retries);
				*(short*)((byte*)_mPageAndParkInfo + 46) = aValue;
			}
		}		
	}

    /// <summary>
    /// Column headers in the order ToSingleBarString emits values; with "," it starts
    /// "PNP_PagingNumber,PNP_CentrexTransferNumber,".
    /// </summary>
    public static string ParameterNames(string delimiter)
    {
        string paramNames = String.Empty;
        paramNames = paramNames + "PNP_PagingNumber" + delimiter;
        paramNames = paramNames + "PNP_CentrexTransferNumber" + delimiter;
        paramNames = paramNames + "PNP_PNPFallBackNumber" + delimiter;
        paramNames = paramNames + "PNP_RetryTimeout" + delimiter;
        paramNames = paramNames + "PNP_RetryCount";
        return paramNames;
    }

	public string ToSingleBarString (string delimiter)
	{
        string s = String.Empty;
		//At the config level a 2 word number is stored else a single word number
		//is stored. The hunt group name is displayed for a 2 word number
		string[] tokens;
		char pagedelimiter = ' ';
		tokens = this.TranslateNumber(new string((char*)_mPageAndParkInfo)).Split(pagedelimiter);
		if (tokens.Length == 2)
		{
			s += tokens[0] + delimiter;
		}
		else
		{
            string pagingNumber = this.TranslateNumber(new string((char*)_mPageAndParkInfo));
			s += pagingNumber + delimiter;
		}
        string transferNumber = new string((char*)_mPageAndParkInfo);
		s += transferNumber + delimiter;
		s += "" + delimiter;
		char[] timeSeparator = new char[] {':'};
		tokens = RetryTimeout.Split(timeSeparator);
		if (tokens.Length > 1)
		{
            int min2Seconds = Convert.ToInt32(tokens[0]) * 60;
			s += Convert.ToString(Convert.ToInt32(tokens[1]) + min2Seconds) + delimiter;
		}
        int retryCount = *(ushort*)((byte*)_mPageAndParkInfo + 46);
        return s += retryCount.ToString();
	}

	/// <summary>
	/// Native record behind every property: text begins at offset 0, retry timeout seconds at 44,
	/// retry count at 46 and fallback text at 48.
	/// </summary>
	CfgParkAndPageInfo* _mPageAndParkInfo;
	ManagedCfgSystem _mSystem;

	/// <summary>
	/// Users are checked by extension before hunt groups, and the first hunt group whose Extn
	/// matches supplies the name; an unmatched number is returned as given.
	/// </summary>
	private string TranslateNumber(string number)
	{
		if (number.Length == 0)
		{
			return "";
		}

		ManagedCfgUser user = _mSystem.GetUserRecordByExtn(number);
		if (user != null)
		{
			return user.ToString();
		}

        foreach (ManagedCfgHuntGroup group in _mSystem.HuntGroups())
        {
            if (group.Extn == number)
            {
                return group.Name ;
            }
        }

		return number;
	}

	/// <summary>
	/// Maps display text back to a stored value: a user found by GetUserRecordByString gives its
	/// extension, otherwise a hunt group with that exact name gives the name, otherwise the text is
	/// returned unchanged.
	/// </summary>
	private string LookupNumber(string number)
	{
		//First check for a user
		if (number.Length == 0)
		{
			return "";
		}

		ManagedCfgUser user = _mSystem.GetUserRecordByString(number);
		if (user != null)
		{
			//return the user number from any formatted string
			return user.Extn;
		}

		//Currently no match by extension so check for the hunt group by name

		ArrayList hgs;
		hgs = _mSystem.HuntGroups();

		for (int i = 0;i < hgs.Count;++i)
		{
			ManagedCfgHuntGroup group = hgs[i] as ManagedCfgHuntGroup;

			if (group != null && group.Name == number)
			{
				return group.Name;
			}

		}

		return number;
	}
}
