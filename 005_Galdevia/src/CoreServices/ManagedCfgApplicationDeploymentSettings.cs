using System.Runtime.InteropServices;

namespace CoreServices
{
  /// <summary>
  /// Wraps a native settings record through a raw pointer; every property dereferences it, so
  /// DeploymentSettings must be set before any other member is used.
  /// </summary>
  public class ManagedCfgApplicationDeploymentSettings : ContainedValidatedRecord
  {
    /// <summary>
    /// Данные объекта.
    /// </summary>
    private unsafe CfgApplicationDeploymentSettings* _applicationdeploymentsettings;

    /// <summary>
    /// Признак пропуска проверки свойства.
    /// </summary>
    /// <param name="propertyName">Название проверяемого свойства.</param>
    /// <returns>Всегда true.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool SkipFieldValidation(string propertyName)
    {
      // Returning true for every property name means no field of this record is ever validated.
      return true;
    }
    

    /// <summary>
    /// Путь к ClickOnce пакету для развертывания веб приложения.
    /// </summary>
    public unsafe string DeploymentURL
    {
      // Reads the fixed native buffer up to its first null character, so the buffer must stay
      // null-terminated.
      get { return new string(&this._applicationdeploymentsettings->ClickOncePackagePath); }
      // The 81 passed here bounds the copy into the fixed native buffer for the package path.
      set { ManagedAssistant.CopyManagedString(&this._applicationdeploymentsettings->ClickOncePackagePath, value, 81); }
    }

    /// <summary>
    /// Идентификатор организации разработчика.
    /// </summary>
    public unsafe string DeploymentBusinessPartnerId
    {
      get { return new string(&this._applicationdeploymentsettings->BusinessPartnerId); }
      // Uses the same 81 bound as the package path.
      set { ManagedAssistant.CopyManagedString(&this._applicationdeploymentsettings->BusinessPartnerId, value, 81); }
    }
    
    /// <summary> 
    /// Признак состояния развертывания веб приложения. 
    /// true – если развертывание выполняется, иначе false.
    /// </summary> 
    public unsafe bool EnableApplicationDeployment
    {
      // Only a stored 1 reads as true; any other nonzero value reads as false.
      [return: MarshalAs(UnmanagedType.U1)]
      get { return _applicationdeploymentsettings->EnableApplicationDeployment == 1; }
      [param: MarshalAs(UnmanagedType.U1)]
      set { _applicationdeploymentsettings->EnableApplicationDeployment = value ? 1 : 0; }
    }
    
    /// <summary>
    /// Данные объекта.
    /// </summary>
    public unsafe CfgApplicationDeploymentSettings* DeploymentSettings
    {
      get { return this._applicationdeploymentsettings; }
      // The wrapper does not copy the record, so the native memory must outlive every use of this
      // object.
      set { this._applicationdeploymentsettings = value; }
    }
  }
}
