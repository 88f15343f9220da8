/*
 * Exposes three fixed-size character buffers inside an unmanaged CfgApplicationACCS record (URL,
 * username and password) as strings, and moves them to and from XML and a delimited text line. The
 * record pointer must be set through ACCSSettings before any other instance member runs, because
 * every accessor dereferences it. The password sits in the buffer unscrambled: ToXml and
 * ToSingleBarString scramble it on output, and FromXml unscrambles what it reads back.
 */
using System;
using System.Runtime;
using System.Xml;

unsafe public class ManagedCfgACCSSettings:ContainedValidatedRecord
{
	private CfgApplicationACCS *_accs;

	/// <summary>
	/// Returns true for every property name, so field validation is skipped for all members.
	/// </summary>
	public override bool SkipFieldValidation(string propertyName)
	{
		return true;
	}

	public string CCMAUrl
	{
		get
		{
			// new string(char*) reads up to the first null character, so the buffer must be
			// null-terminated.
			return new string( _accs->_data._szCCMAUrl );
		}
		set
		{
			// Copies with a limit of 80 for the URL; the username and password setters use 32.
			ManagedAssistant.CopyManagedString(_accs->_data._szCCMAUrl, value, 80);
		}
	}

	public string CCMAUsername
	{
		get
		{
			return new string( _accs->_data._szCCMAUsername );
		}
		set
		{
			ManagedAssistant.CopyManagedString(_accs->_data._szCCMAUsername, value, 32);
		}
	}

	public string CCMAPassword
	{
		get
		{
			return new string( _accs->_data._szCCMAPassword );
		}

		set
		{
			ManagedAssistant.CopyManagedString(_accs->_data._szCCMAPassword, value, 32);
		}
	}

	public CfgApplicationACCS* ACCSSettings
	{
		get
		{
			return _accs;
		}
		set
		{
			_accs = value;
		}

	}

	/// <summary>
	/// Names come in the same order ToSingleBarString writes values; with "," the result is
	/// "CCMAUrl,CCMAUsername,CCMAPassword", with no trailing delimiter.
	/// </summary>
	public static string ParameterNames(string delimiter)
	{
		string s = String.Empty;

		s += "CCMAUrl" + delimiter;
		s += "CCMAUsername" + delimiter;
		s += "CCMAPassword";

		return s;
	}

	public string ToSingleBarString()
    {
		string s = String.Empty;

		string url = new string(_accs->_data._szCCMAUrl);
		s += url + ManagedRecord.listItemDelimiter;

		string username = new string(_accs->_data._szCCMAUsername);
		s += username + ManagedRecord.listItemDelimiter;

		string password = new string(_accs->_data._szCCMAPassword);
		// The password goes through CSVScramblePassword here, while ToXml uses ScramblePassword.
		s += ManagedAssistant.CSVScramblePassword(password);

		return s;
    }

	public void ToXml(ManagedXMLWriter writer)
	{
		// Saves the writer's current object and makes this one current, so visibility checks look
		// up these property names on this class; the old object is restored at the end.
		object obj = writer.GetObject();
		writer.SetObject(this);

		string url = new string(_accs->_data._szCCMAUrl);
		writer.WriteElement("CCMAUrl", url);

		string username = new string(_accs->_data._szCCMAUsername);
		writer.WriteElement("CCMAUsername", username);

		string password = new string(_accs->_data._szCCMAPassword);
		writer.WriteElement("CCMAPassword", ManagedAssistant.ScramblePassword(password));

		writer.SetObject(obj);
	}


	public void FromXml(XmlNode node, bool bMerge)
	{
        if(node != null)
        {
            XmlNodeConfigReader rdr = new XmlNodeConfigReader(node);

            string tmp = new string(_accs->_data._szCCMAUrl);
            string url = rdr.SelectXmlElementValue(tmp, "CCMAUrl");
            ManagedAssistant.CopyManagedString(_accs->_data._szCCMAUrl,
                                               url, 80);

            tmp = new string(_accs->_data._szCCMAUsername);
            string username = rdr.SelectXmlElementValue(tmp, "CCMAUsername");
            ManagedAssistant.CopyManagedString(_accs->_data._szCCMAUsername,
                                               username, 32);

            // The current password is scrambled before being handed over, matching the scrambled
            // form of the XML text; the result is then unscrambled before it is copied back.
            tmp = ManagedAssistant.ScramblePassword(new string(_accs->_data._szCCMAPassword));
            string password = ManagedAssistant.UnScramblePassword(rdr.SelectXmlElementValue(tmp, "CCMAPassword"));
            ManagedAssistant.CopyManagedString(_accs->_data._szCCMAPassword,
                                               password, 32);
        }
	}
}
