/*
 * Declares record creation by type, one overload taking a raw ConfigObj pointer and so usable only
 * from unsafe code, plus GetKey.
 */
namespace Galdevia.OneXPortal.CoreServices;

public interface IManagedCfg
{
	unsafe CManagedRecordBase CreateTemporary(CManagedRecordBase.ManagedRecordType rType, ConfigObj* obj);

	CManagedRecordBase CreateTemporary(CManagedRecordBase.ManagedRecordType rType);

	string GetKey();
}
