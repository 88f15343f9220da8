/*
 * Enums for how far updates are supported and for the kind of change an update carries, from user,
 * group and line identifiers to object creation, deletion and changes, user rights and time
 * profiles.
 */
namespace OfficeServ.Services.CoreServicesInterface
{
 public enum UpdateSupportId: int
  {
	/// <summary>
	/// Zero is UpdateNever, so an unset value means updates are not supported.
	/// </summary>
	UpdateNever = 0,
	UpdateAllow = 1,
	UpdateAuto = 2
  };

public enum UpdateType: int
{
	Unknown                      = 0,      // Undefined, either bad or no value input
	UserName                     = 1,
	UserNumber                   = 2,
	GroupName                    = 3,
	GroupNumber                  = 4,
	ExtensionNumber              = 5,
	LineID                       = 6,
	ServiceName                  = 7,
	ObjectCreation               = 8,
	ObjectDeletion               = 9,
	ObjectChange                 = 10,
	UserRights                   = 11,
	LineAppearanceChange         = 12,
	Removal                      = 13,
	TimeProfile                  = 14
 }
;
}
