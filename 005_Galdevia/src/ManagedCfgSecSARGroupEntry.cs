/*
 * Wraps a native service access right group entry as a managed security record, showing its GUID
 * as a string and its access flags as a raw uint, both read and written straight through the
 * pointer. A second constructor builds the wrapper with no owning security object.
 * ServiceAccessDetails is a separate, fixed pair of a numeric id and a description.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

//this is a Service Access Right (SAR) group entry
public class ManagedCfgSecSARGroupEntry : CManagedSecurityRecord
{
	
 
	//******************************************
	// Private Variables
	//******************************************
	unsafe CfgSecSARGroupEntry *m_CfgSecSARGroupEntry;
	/// <summary>
	/// Null when the entry is built by the one-argument constructor.
	/// </summary>
	ManagedCfgSecurity m_Security;

	//******************************************
	// Constructors
	//******************************************
	public unsafe ManagedCfgSecSARGroupEntry( ManagedCfgSecurity security, CfgSecSARGroupEntry *cfgSecSARGroupEntry )
		: base( security, ManagedRecordType.mRecordSecSARGroupEntry, (ConfigObj*)cfgSecSARGroupEntry )
	{
		m_Security = security;
		m_CfgSecSARGroupEntry = cfgSecSARGroupEntry;
	}

	public unsafe ManagedCfgSecSARGroupEntry( CfgSecSARGroupEntry *CfgSecSARGroupEntry )
		: base( null, ManagedRecordType.mRecordSecSARGroupEntry, (ConfigObj*)CfgSecSARGroupEntry )
	{
		m_Security = null;
		m_CfgSecSARGroupEntry = CfgSecSARGroupEntry;
	}

	//******************************************
	// Public Methods
	//******************************************
	public unsafe string ServiceGuid
	{
		get
		{
			// GUID bytes are formatted and parsed in place at the entry's guid field, so the
			// setter changes the native record directly.
			return ManagedAssistant.GuidAsString( (byte*)&(m_CfgSecSARGroupEntry->guid) ) ;
		}
		set
		{
			ManagedAssistant.CopyGuidFromString( (byte*)&(m_CfgSecSARGroupEntry->guid), value ) ;
		}
	}
	public unsafe uint ServiceAccessFlags
	{
		get
		{
			return m_CfgSecSARGroupEntry->flags ;
		}
		set
		{
			// Stored as given, with no check on which bits are set.
			m_CfgSecSARGroupEntry->flags = value ;
		}
	}
}

/// <summary>
/// Id and description are fixed at construction and have only getters.
/// </summary>
public class ServiceAccessDetails
{
	private uint m_ID;
	private String m_Description;

	public ServiceAccessDetails(uint id, String desc)
	{
		m_ID = id;
		m_Description = desc;
	}

	public uint ID
	{
		get
		{
			return m_ID;
		}
	}

	public String Description
	{
		get
		{
			return m_Description;
		}
	}
}
