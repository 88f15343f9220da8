/*
 * Wraps a ManagedCfgSecurity object: it either loads one from a memory stream or starts with an
 * empty one, saves it back to a stream on request, and checks administrator, service user and
 * system password values. Failures in the constructors and Load are not thrown; the exception
 * message is kept in _err. Each validator adds every failing rule to the ErrorInfo it is given and
 * returns false if any rule failed, so one call can report several problems.
 */
using System;
using System.IO;

namespace ManagerUtilities
{
    /// <summary>
    /// Class: SecurityConfig 
    /// Purpose: wrapper for ManagedCfgSecurity
    /// </summary>
    class SecurityConfig
    {
        private ManagedCfgSecurity _security;
        private System.IO.MemoryStream _inputStream;
        private System.IO.MemoryStream _outputStream;
        private ErrorInfo _errorInfo;
        private String _err;
        public SecurityConfig(MemoryStream configStream)
        {
            _err = "";

            _security = null;

            try
            {
                Load(configStream);
            }
            catch (System.Exception e)
            {
                // Load catches its own exceptions, so this handler sees only failures outside it;
                // either way _err holds the message, and _security may still be null or partly
                // loaded.
                _err = e.Message;

            }

        }
        public SecurityConfig()
        {
            _err = "";


            try
            {
                _security = new ManagedCfgSecurity();

                _inputStream = null;
                _outputStream = null;
                _errorInfo = null;
            }
            catch (System.Exception e)
            {
                _err = e.Message;

            }
        }
        public MemoryStream GetConfigStream()
        {
            // The first call serialises _security; later calls return that same stream without
            // saving again, so edits made afterwards are not in it until Load clears the cache.
            if (_outputStream == null)
            {
                _outputStream = new MemoryStream();
                _security.SaveConfigStream(_outputStream);
            }
            return _outputStream;
        }
        public Boolean AdminNameValid(String name, ErrorInfo err)
        {
            Boolean bRetVal = true;

            // Lengths 6 to 31 inclusive pass. Checking does not stop at the first failure: "ab c"
            // is 4 characters and contains a space, so two errors are added. A null name throws at
            // Length.
            if (name.Length < 6 || name.Length > 31)
            {
                bRetVal = false;
                int maxLen = 31, minLen = 6;
                err.AddError("", "Security administrator name must be min " + minLen.ToString() + " and max " + maxLen.ToString() + " characters", ValidationErrorType.Error);
            }
            if (name.Contains(" "))
            {
                bRetVal = false;
                err.AddError("", "Security administrator name cannot have spaces", ValidationErrorType.Error);
            }
            // The administrator name must not match an existing service user, so the two kinds of
            // account never share a name.
            if (_security.GetCfgSecServiceUser(name) != null)
            {
                bRetVal = false;
                err.AddError("", "Cannot change security administrator name. Service user exists with such name", ValidationErrorType.Error);
            }

            return bRetVal;
        }
        public Boolean AdminPasswordValid(String password, ErrorInfo err)
        {
            Boolean bRetVal = true;

            if (password.Length < 6 || password.Length > 31)
            {
                bRetVal = false;
                int maxLen = 31, minLen = 6;
                err.AddError("", "Security administrator password must be min " + minLen.ToString() + " and max " + maxLen.ToString() + " characters", ValidationErrorType.Error);
            }
            return bRetVal;
        }
        public Boolean UserNameValid(String name, ErrorInfo err)
        {
            Boolean bRetVal = true;

            if (name.Length < 1 || name.Length > 31)
            {
                bRetVal = false;
                int maxLen = 31, minLen = 1;
                err.AddError("", "Service user name must be min " + minLen.ToString() + " and max " + maxLen.ToString() + " characters", ValidationErrorType.Error);
            }
            if (name.Contains(" "))
            {
                bRetVal = false;
                err.AddError("", "Service user name cannot have spaces", ValidationErrorType.Error);
            }
            // The mirror of the administrator check: a service user may not take the
            // administrator's name, compared with ordinal, case-sensitive ==.
            if (_security.GlobalSecurity.AdminName == name)
            {
                bRetVal = false;
                err.AddError("", "Service user name is the same as security administrator name. Service user name must be unique.", ValidationErrorType.Error);
            }
            return bRetVal;
        }
        public Boolean UserPasswordValid(String password, ErrorInfo err)
        {
            Boolean bRetVal = true;
            if (password.Length < 1 || password.Length > 31)
            {
                bRetVal = false;
                int maxLen = 31, minLen = 1;
                err.AddError("", "Service user password must be min " + minLen.ToString() + " and max " + maxLen.ToString() + " characters", ValidationErrorType.Error);
            }
            return bRetVal;
        }

        public Boolean SystemPasswordValid(String password, ErrorInfo err)
        {
            Boolean bRetVal = true;
            System.Text.Encoding env = new System.Text.ASCIIEncoding();
            // ASCIIEncoding turns every non-ASCII character into '?', so the round trip differs
            // exactly when such a character is present; for example "pä" comes back as "p?".
            if (env.GetString(env.GetBytes(password)) != password)
            {
                bRetVal = false;
                err.AddError("", "Invalid system password. Only ASCII characters permitted.", ValidationErrorType.Error);
            }
            char[] delimiter = { '/' };
            string scrambled = ManagedAssistant.ScramblePassword(password);
            // Splitting on '/' yields one piece only when there is no '/', so the scrambled form
            // must not contain one; this check runs even if the ASCII check failed.
            if (scrambled.Split(delimiter).Length != 1)
            {
                bRetVal = false;
                err.AddError("", "Invalid system password characters.", ValidationErrorType.Error);
            }

            return bRetVal;
        }

        public ManagedCfgSecurity Security
        {
            get
            {
                return _security;
            }
        }

        private void Load(System.IO.MemoryStream configStream)
        {
            _err = "";
            try
            {
                if (_security == null)
                    _security = new ManagedCfgSecurity();
                _security.OpenConfigStream(configStream);

                // Keeps the input stream and clears the cached output, so the next GetConfigStream
                // call saves the newly loaded settings.
                _inputStream = configStream;
                _outputStream = null;
            }
            catch (System.Exception e)
            {
                _err = e.Message;

            }
        }
    }
}
