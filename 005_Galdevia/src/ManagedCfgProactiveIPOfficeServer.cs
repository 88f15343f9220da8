/*
 * Wraps a native CfgProactiveIPOfficeServer record whose fields are read and written directly
 * through a pointer. The pointer constructor attaches to an existing record. The default
 * constructor allocates a new one through AvScriptingManaged2 and sets RemoteIP to 0.0.0.0.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

public class ManagedCfgProactiveIPOfficeServer
{
	unsafe CfgProactiveIPOfficeServer *_mProactiveServer;
	//----------------- Constructor ---------
	public unsafe ManagedCfgProactiveIPOfficeServer( CfgProactiveIPOfficeServer *mProactiveIPOfficeServer )
	{
		_mProactiveServer = mProactiveIPOfficeServer;
	}
	//---------------- Default constructor -----------//
	public unsafe ManagedCfgProactiveIPOfficeServer()
	{
		_mProactiveServer = (CfgProactiveIPOfficeServer *) AvScriptingManaged2.new_CfgProactiveIPOfficeServer();
		uint RemoteIPVal = Convert.ToUInt32(IPAddress.HostToNetworkOrder((int)new IPAddress(0).Address));
		_mProactiveServer->RemoteIP = (int )RemoteIPVal ;
	}

	/// <summary>
	/// The clone wraps the same native pointer, so writes through either object change the same
	/// record.
	/// </summary>
	public unsafe Object Clone()
	{
		return ( new ManagedCfgProactiveIPOfficeServer(_mProactiveServer));
	}
	public unsafe int FirstTrunk
	{
		get {return _mProactiveServer->FirstTrunk;}
		set {_mProactiveServer->FirstTrunk = Convert.ToInt32(value);}
	}
	public unsafe int LastTrunk
	{
		get {return _mProactiveServer->LastTrunk;}
		set {_mProactiveServer->LastTrunk = Convert.ToInt32(value);}
	}
	public unsafe long LineGroupId
	{
		// The stored int is read back as unsigned, so a stored -1 becomes 4294967295. The setter
		// narrows the long to int.
		get {return (uint)_mProactiveServer->LineGroupId;}
		set {_mProactiveServer->LineGroupId = (int)value;}
	}
	public unsafe bool Marked
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get {return Convert.ToBoolean(_mProactiveServer->Marked);}
		[param: MarshalAs(UnmanagedType.U1)]
		set {_mProactiveServer->Marked = Convert.ToBoolean(value);}
	}

	public unsafe IPAddress RemoteIP
	{
		// The setter stores the IPv4 Address after HostToNetworkOrder, and the getter reverses it
		// with NetworkToHostOrder, so an address written then read comes back the same. Reading
		// Address on an IPv6 value throws.
		get {return new IPAddress((uint)IPAddress.NetworkToHostOrder(_mProactiveServer->RemoteIP));}
		set {uint RemoteIPVal = (uint)IPAddress.HostToNetworkOrder((int)value.Address);
				_mProactiveServer->RemoteIP = (int) RemoteIPVal ;
		}
	}

} // class ManagedCfgProactiveIPOfficeServer
