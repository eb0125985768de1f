/*
 * Reads named values from a product subkey of a vendor key under HKLM and returns the caller's
 * default when the key or the value is missing. Each read opens and closes its own keys, so calls
 * share no state.
 */
using System;
using Microsoft.Win32;

namespace ServerLessInstaller
{
    public class WebInstallUtil
    {
        /// <summary>
        /// True for null, for empty text, or for text that Trim reduces to empty.
        /// </summary>
        public static bool IsNullOrWhiteSpace(string s)
        {

            if (String.IsNullOrEmpty(s))
                return true;

            if (String.IsNullOrEmpty(s.Trim()))
                return true;
            return false;

        }
        private static string DorleMexKeyName()
        {
            string strRes = "";
            if (Environment.OSVersion.Version.Major >= 5 && Environment.Is64BitProcess)
            {
                strRes = @"SOFTWARE\Wow6432Node\DorleMex Software";
            }
            else
            {
                strRes = @"SOFTWARE\DorleMex Software";
            }
            return strRes;
        }

        /// <summary>
        /// Returns null when either key is missing. The caller must close the key it gets back.
        /// </summary>
        private static RegistryKey GetFileSureKey()
        {
            RegistryKey dorlemexKey = Registry.LocalMachine.OpenSubKey(DorleMexKeyName());
            RegistryKey fileSureKey = dorlemexKey?.OpenSubKey("FileSure");
            dorlemexKey?.Close();
            return fileSureKey;
        }

        public static string GetStringValue(string valueName, string defaultValue)
        {
            RegistryKey fileSureKey = GetFileSureKey();
            string strRes = "";
            try {
                // A missing key or value gives defaultValue. A stored value that is not a string
                // makes the cast throw, and the result stays empty.
                strRes = (string)(fileSureKey?.GetValue(valueName, defaultValue) ?? defaultValue);
            }
            catch (Exception)
            {
            }
            fileSureKey?.Close();
            return strRes;
        }
        public static int GetIntValue(string valueName, int defaultValue)
        {
            RegistryKey fileSureKey = GetFileSureKey();
            int intValue = -1;
            try {
                // Here a failed cast leaves -1, not defaultValue.
                intValue = (int)(fileSureKey?.GetValue(valueName, defaultValue) ?? defaultValue);
            }
            catch (Exception)
            {

            }
            fileSureKey?.Close();
            return intValue;

        }

        /// <summary>
        /// Removes braces and spaces, then lowercases, so { AB-1 } becomes ab-1.
        /// </summary>
        public static string OrganizationID
        {
            get
            {
                var value = GetStringValue("OrganizationID", "");
                value = value.Replace("{", "");
                value = value.Replace("}", "");
                value = value.Replace(" ", "");
                return value.ToLower();
            }
        }

        public static string LogFolder
        {
            get
            {
                return GetStringValue("LogFolder", "");
            }
        }

    }
}
