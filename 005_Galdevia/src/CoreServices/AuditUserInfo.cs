namespace CoreServices {
    
    
    /// <summary>
    /// Данные для идентификации пользователя.
    /// </summary>
    public partial class AuditUserInfo {
        
        /// <summary>
        /// IP.
        /// </summary>
        public uint ui_ip;
        
        /// <summary>
        /// MAC.
        /// </summary>
        public byte[] ui_mac;
        
        /// <summary>
        /// Логин.
        /// </summary>
        public string ms_login;
        
        /// <summary>
        /// Defaults give a six-byte zero hardware address, a zero network address and an empty
        /// login, never null.
        /// </summary>
        public AuditUserInfo() {
            this.ui_mac = new byte[6];
            this.ui_ip = 0;
            this.ms_login = string.Empty;
        }
    }
}
