namespace OfficeServ.Services.CoreServicesInterface
{
  public enum eServiceSecurityLevel
  {
    UNSECURE = 0,
    UNSECURE_AND_SECURE,
    LOW,
    MEDIUM,
    HIGH,
    CUSTOM,
    UNSECURE_AND_SECURE2,
    DISABLED
  }
  ;
}
