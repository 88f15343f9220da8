namespace Galdevia.CoreServices.Provisioning
{
	// The release of the native DLCI a ManagedCfgDLCI allocated itself.
	public partial class ManagedCfgDLCI
	{
		/// <summary>
		/// Frees the native record when this wrapper allocated it; a wrapped record belongs to the
		/// caller.
		/// </summary>
		private unsafe void OnFinalize()
		{
			if (_cloned && (_cfgDLCI != null))
			{
				Module1.delete(_cfgDLCI);
				_cfgDLCI = null;
			}
		}
	}
}
