/*
 * Forwards validation logging, both version numbers and the key to the parent ManagedRecord, so a
 * contained record reports under its parent's identity; each of these reads _parent, so it must be
 * set first.
 */
using System.Collections;

public class ContainedValidatedRecord : ValidatedRecord
{
	/// <summary>
	/// The new modifier hides the base field, so base class code reading _parent sees its own
	/// field, not this one.
	/// </summary>
	protected new ManagedRecord _parent;
	public override void LogValidationMessage(ArrayList log, string propertyName, ValidationErrorType msgType, string msg)
	{
	    _parent.LogValidationMessage(log, propertyName, msgType, msg);
	}
	public override void LogValidationMessage(ArrayList log, string propertyName, ValidationErrorType msgType, string msg, string conflict)
	{
	    _parent.LogValidationMessage(log, propertyName, msgType, msg, conflict);
	}

	public override int MajorVersion => _parent.MajorVersion;

	public override int MinorVersion => _parent.MinorVersion;

	public override string GetKey()
	{
		return _parent.GetKey();
	}

	public ManagedRecord Parent => _parent;

	public ContainedValidatedRecord(ManagedRecord parent) : base()
	{
		_parent = parent;
	}

	/// <summary>
	/// A record whose parent is not known when it is made.
	/// </summary>
	public ContainedValidatedRecord() : base()
	{
	}
}
