namespace CoreServices
{
	/// <summary>
	/// LDAP authentication method, numbered as mLDAPAuthMethod: 0 simple, 1 Kerberos for LDAP,
	/// 2 Kerberos for DSA.
	/// </summary>
	public enum LDAPAuthMethod
	{
		LDAPAuthSimple,
		LDAPAuthKerberos4,
		LDAPAuthKerberos4DSA
	}
}
