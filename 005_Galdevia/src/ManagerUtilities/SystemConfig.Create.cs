namespace ManagerUtilities
{
    partial class SystemConfig
    {
        /// <summary>
        /// Makes the wrapped configuration, an empty system.
        /// </summary>
        private void createSystem()
        {
            _system = new ManagedCfgSystem();
        }
    }
}
