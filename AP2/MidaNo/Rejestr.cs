/*
 * Reads and writes per-user program settings under HKEY_CURRENT_USER below the path in StdBaseKey,
 * plus one read-only lookup of the install folder under HKEY_LOCAL_MACHINE. Most accessors call
 * GetKey, which ignores its first argument and creates the base key and the named subkey
 * (ProgramConfig, Parametry, AppVersion, DataBase\Sync) when missing. They then read with a
 * default for absent values, or write through SetValue, which drops any error. Settings are stored
 * as text, and the synchronisation password is kept encrypted by Kryptografia's string Encrypt
 * under a fixed password and decrypted with it on read.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Windows.Forms;

namespace MidaNo
{
    public class Rejestr
    {
        /// <summary>
        /// Leaves both ref arguments unchanged when Synch_Pass is absent or empty. Otherwise it
        /// decrypts the value with the same fixed password SetLoginPassRejestr encrypts with, and
        /// only then reads the login.
        /// </summary>
        public void GetLoginPassRejestr(ref string Haslo, ref string Login)
        {
            RegistryKey Key = GetKey("c", "ProgramConfig");
            string EncryptedData;
            EncryptedData = (string)Key.GetValue("Synch_Pass", "");
            if (EncryptedData.Length > 0)
            {
                Haslo = Kryptografia.Decrypt(EncryptedData, "PLACEHOLDER_PASSWORD");
                Login = (string)Key.GetValue("Synch_Log", "");
            }
        }

        /// <summary>
        /// Any failure, such as a missing key or stored text other than True or False, makes the
        /// result false; the "False" default covers an absent value.
        /// </summary>
        public bool GetNewsViewed()
        {
            try
            {
                RegistryKey Key = GetKey("c", "ProgramConfig");
                bool Data = Convert.ToBoolean((string)Key.GetValue("News", "False"));
                return Data;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Stores "True" as text, which GetNewsViewed parses back with Convert.ToBoolean.
        /// </summary>
        public void SetNewsViewed()
        {
            Rejestr rejestr = new Rejestr();
            RegistryKey key = rejestr.GetKey("c", "ProgramConfig");
            rejestr.SetValue(key, "News", "True");
        }

        /// <summary>
        /// Path becomes an empty string when DataBase\Sync has no Path value.
        /// </summary>
        public void GetSyncPath(ref string Path)
        {
            RegistryKey Key = GetKey("c", "DataBase\\Sync");
            Path = (string)Key.GetValue("Path", "");
        }

        /// <summary>
        /// Like the two-argument form, but it also reads Synch_Remember, which the three-argument
        /// setter stores as "True" or "False". When that value is absent, the boxed default false
        /// gives false, and remember stays untouched when no password is stored.
        /// </summary>
        public void GetLoginPassRejestr(ref string Haslo, ref string Login, ref Boolean remember)
        {

            RegistryKey Key = GetKey("c", "ProgramConfig");

            string EncryptedData;
            EncryptedData = (string)Key.GetValue("Synch_Pass", "");
            if (EncryptedData.Length > 0)
            {
                Haslo = Kryptografia.Decrypt(EncryptedData, "PLACEHOLDER_PASSWORD");
                Login = (string)Key.GetValue("Synch_Log", "");
                remember = Convert.ToBoolean(Key.GetValue("Synch_Remember", false));
            }
        }

        /// <summary>
        /// Overwrites Synch_Pass with the Base64 ciphertext and Synch_Log with the login, but
        /// leaves Synch_Remember as it was; the ref parameters are only read.
        /// </summary>
        public void SetLoginPassRejestr(ref string Haslo, ref string Login)
        {

            string EncryptedData;
            EncryptedData = Kryptografia.Encrypt(Haslo, "PLACEHOLDER_PASSWORD");

            // A fresh Rejestr is used, so the values go under the initial StdBaseKey even if this
            // instance's field was changed.
            Rejestr rejestr = new Rejestr();

            RegistryKey Key = rejestr.GetKey("c", "ProgramConfig");
            rejestr.SetValue(Key, "Synch_Pass", EncryptedData);
            rejestr.SetValue(Key, "Synch_Log", Login);
        }
        public void SetLoginPassRejestr(ref string Haslo, ref string Login, Boolean remember)
        {

            string EncryptedData;
            EncryptedData = Kryptografia.Encrypt(Haslo, "PLACEHOLDER_PASSWORD");

            Rejestr rejestr = new Rejestr();

            RegistryKey Key = rejestr.GetKey("c", "ProgramConfig");
            rejestr.SetValue(Key, "Synch_Pass", EncryptedData);
            rejestr.SetValue(Key, "Synch_Log", Login);
            rejestr.SetValue(Key, "Synch_Remember", remember.ToString());
        }

        public void SetSyncData()
        {
            // The timestamp is written with DateTime.ToString, so its format follows the current
            // culture of the machine that writes it.
            DateTime Date = DateTime.Now;
            Rejestr rejestr = new Rejestr();

            RegistryKey Key = rejestr.GetKey("c", "ProgramConfig");
            rejestr.SetValue(Key, "Synch_Data", Date.ToString());
        }

        public string Parametr_Skala
        {
            get
            {
                RegistryKey Key = GetKey("c", "Parametry");
                // The default "1,0" uses a comma as decimal separator; the value is returned as
                // stored and is not parsed here.
                string Data = Convert.ToString(Key.GetValue("Parametr_Skala", "1,0"));
                return Data;
            }
            set
            {
                RegistryKey Key = GetKey("c", "Parametry");
                SetValue(Key, "Parametr_Skala", value.ToString());
            }
        }

        public string Parametr_SkalaXYZ
        {
            get
            {
                // Unlike Parametr_Skala, this is kept in ProgramConfig under the name
                // AutoCAD_SkalaXYZ. Its default holds three comma-decimal numbers separated by
                // semicolons.
                RegistryKey Key = GetKey("c", "ProgramConfig");
                string Data = Convert.ToString(Key.GetValue("AutoCAD_SkalaXYZ", "1,0;1,0;1,0"));
                return Data;
            }
            set
            {
                RegistryKey Key = GetKey("c", "ProgramConfig");
                SetValue(Key, "AutoCAD_SkalaXYZ", value.ToString());
            }
        }

        public string Parametr_Obrot
        {
            get
            {
                RegistryKey Key = GetKey("c", "Parametry");
                string Data = Convert.ToString(Key.GetValue("Parametr_Obrot", "0"));
                return Data;
            }
            set
            {
                RegistryKey Key = GetKey("c", "Parametry");
                SetValue(Key, "Parametr_Obrot", value.ToString());
            }
        }
        public string Parametr_Jesnostka
        {
            get
            {
                RegistryKey Key = GetKey("c", "Parametry");
                string Data = Convert.ToString(Key.GetValue("Parametr_Jesnostka", "cm"));
                return Data;
            }
            set
            {
                RegistryKey Key = GetKey("c", "Parametry");
                SetValue(Key, "Parametr_Jesnostka", value.ToString());
            }
        }
        public string DB_Language
        {
            get
            {
                RegistryKey Key = GetKey("c", "ProgramConfig");
                string Data = Convert.ToString(Key.GetValue("LanguageDB", "pl"));
                return Data;
            }
            set
            {
                RegistryKey Key = GetKey("c", "ProgramConfig");
                SetValue(Key, "LanguageDB", value.ToString());
            }
        }
        /// <summary>
        /// This and the two properties below return their stored text unparsed, falling back to
        /// "100", "100" and "0" when the value is absent.
        /// </summary>
        public string AppVersionLastActualisation
        {
            get
            {
                RegistryKey Key = GetKey("c", "AppVersion");
                string Data = Convert.ToString(Key.GetValue("AppVersionLastActualisation", "100"));
                return Data;
            }
            set
            {
                RegistryKey Key = GetKey("c", "AppVersion");
                SetValue(Key, "AppVersionLastActualisation", value.ToString());
            }
        }
        public string Version
        {
            get
            {
                RegistryKey Key = GetKey("c", "AppVersion");
                string Data = Convert.ToString(Key.GetValue("AppVersion", "100"));
                return Data;
            }
            set
            {
                RegistryKey Key = GetKey("c", "AppVersion");
                SetValue(Key, "AppVersion", value.ToString());
            }
        }
        public string SubVersion
        {
            get
            {
                RegistryKey Key = GetKey("c", "AppVersion");
                string Data = Convert.ToString(Key.GetValue("SubVersion", "0"));
                return Data;
            }
            set
            {
                RegistryKey Key = GetKey("c", "AppVersion");
                SetValue(Key, "SubVersion", value.ToString());
            }
        }

        /// <summary>
        /// The web and update services' addresses are fixed in the code. ProgramConfig\ServiceAddress,
        /// when set (e.g. "http://127.0.0.1:8080"), points them at another server: it replaces the
        /// scheme and host of the given address, the path and query stay.
        /// </summary>
        public static string AdresSerwisu(string adres)
        {
            // When ServiceAddress is empty or absent, adres is returned unchanged. Otherwise adres
            // must be an absolute URI, since new Uri throws on a relative one.
            string serwer = Convert.ToString(new Rejestr().GetKey("c", "ProgramConfig").GetValue("ServiceAddress", ""));
            if (serwer.Length == 0)
            {
                return adres;
            }
            // TrimEnd keeps a single slash at the join because PathAndQuery starts with "/": a
            // server ending in "/" plus path "/a/b?x=1" gives one slash between them. Any fragment
            // in adres is dropped.
            return serwer.TrimEnd('/') + new Uri(adres).PathAndQuery;
        }

        public static string ProgramInstallFolder
        {
            get
            {
                string ProgramInstallFolder = "";
                // Keys are only opened read-only and never created. If the Wow6432Node key exists
                // the value comes from there, otherwise from the plain SOFTWARE path. The result
                // is "" when neither key exists and null when the key exists without
                // ProgramInstallFolder.
                RegistryKey Key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\SYMEZA\\Archispace Assistant\\ProgramConfig");
                if (Key != null)
                {
                    RegistryKey retrivalKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\SYMEZA\Archispace Assistant\ProgramConfig");
                    if (retrivalKey != null)
                    {
                        ProgramInstallFolder = (string)retrivalKey.GetValue("ProgramInstallFolder");
                    }
                }
                else
                {
                    RegistryKey retrivalKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\SYMEZA\Archispace Assistant\ProgramConfig");
                    if (retrivalKey != null)
                    {
                        ProgramInstallFolder = (string)retrivalKey.GetValue("ProgramInstallFolder");
                    }
                }
                
                return ProgramInstallFolder;

            }

        }


        /// <summary>
        /// Opens StdBaseKey plus SubKey under HKEY_CURRENT_USER without creating it, and returns
        /// null when that subkey is absent.
        /// </summary>
        public string nu_GetTest(string SubKey, string Name)
        {
            string test = null;
            RegistryKey StdKey = Registry.CurrentUser.OpenSubKey(StdBaseKey + SubKey);
            if (StdKey != null)
            {
                test = StdKey.GetValue(Name).ToString();
            }
            return test;
        }

        public string DB_Path
        {
            get
            {
                RegistryKey Key = GetKey("c", "ProgramConfig");
                // Returns the text "0" when PathDB is absent, as ProgramPath does for PathProgram,
                // so callers see "0" and not an empty string.
                string Data = Convert.ToString(Key.GetValue("PathDB", "0"));
                return Data;
            }
            set
            {
                RegistryKey Key = GetKey("c", "ProgramConfig");
                SetValue(Key, "PathDB", value.ToString());
            }
        }
        public string ProgramPath
        {
            get
            {
                RegistryKey Key = GetKey("c", "ProgramConfig");
                string Data = Convert.ToString(Key.GetValue("PathProgram", "0"));
                return Data;
            }
            set
            {
                RegistryKey Key = GetKey("c", "ProgramConfig");
                SetValue(Key, "PathProgram", value.ToString());
            }
        }

        public string Program_Language
        {
            get
            {
                RegistryKey Key = GetKey("c", "ProgramConfig");
                string Data = Convert.ToString(Key.GetValue("LanguageProgram", "--"));
                // "--" marks an absent value. In that case the current culture's two-letter code
                // is returned, e.g. "pl" under a Polish culture, and it is not written back.
                if (Data == "--")
                {
                    Data = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                }

                return Data;
            }
            set
            {
                RegistryKey Key = GetKey("c", "ProgramConfig");
                SetValue(Key, "LanguageProgram", value.ToString());
            }
        }



        /// <summary>
        /// Ustawia wartość w podanym kluczu.
        /// </summary>
        /// <param name="valueName">Nazwa wartości do ustawienia.</param>
        /// <param name="valueValue">Wartość do ustawienia.</param>
        public void SetValue(RegistryKey key, string valueName, object valueValue)
        {
            // All exceptions are swallowed, so a null key from GetKey or a denied write leaves the
            // setting unchanged with no signal to the caller.
            try
            {
                key.SetValue(valueName, valueValue);
            }
            catch
            {
            }
        }

        public static void nu_SSetValue(RegistryKey key, string valueName, object valueValue)
        {
            try
            {
                key.SetValue(valueName, valueValue);
            }
            catch
            {
            }
        }
        public void DelKey(string baseKey, string subKey)
        {
            try
            {
                // baseKey is replaced by StdBaseKey. DeleteSubKey refuses a subkey that has
                // children or does not exist, and that error is shown in a message box instead of
                // being thrown.
                baseKey = StdBaseKey;
                Registry.CurrentUser.DeleteSubKey(baseKey + subKey);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Zwraca zdefiniowany klucz.
        /// </summary>
        /// <param name="baseKey">Bazowy klucz.</param>
        /// <param name="subKey">Podklucz klucza bazowego.</param>
        public RegistryKey GetKey(string baseKey, string subKey)
        {
            // The baseKey argument is ignored, so every caller gets a subkey of StdBaseKey under
            // HKEY_CURRENT_USER.
            baseKey = StdBaseKey;
            RegistryKey key;

            try
            {
                key = Registry.CurrentUser.OpenSubKey(baseKey, true);
                if (key == null)
                {
                    key = Registry.CurrentUser.CreateSubKey(baseKey);
                }
            }
            catch (Exception e)
            {
                e.ToString();
                return null;
            }
            try
            {
                // The base key is opened only to make sure it exists. It is then closed and the
                // subkey is opened writable through CreateSubKey, which also returns an existing
                // subkey; a failure in either step returns null.
                key.Close();
                key = Registry.CurrentUser.CreateSubKey(baseKey + "\\" + subKey);
                if (key == null)
                    throw (new Exception("Error creating SubKey"));
            }
            catch
            {
                return null;
            }
            return key;
        }

        /// <summary>
        /// Relative to HKEY_CURRENT_USER; the trailing backslash lets DelKey and nu_GetTest append
        /// a subkey name directly.
        /// </summary>
        public string StdBaseKey = @"SOFTWARE\SYMEZA\Archispace Assistant\";

        /// <summary>
        /// Zwraca zdefiniowany klucz.
        /// </summary>
        /// <param name="baseKey">Bazowy klucz.</param>
        /// <param name="subKey">Podklucz klucza bazowego.</param>
        public static RegistryKey nu_SGetKey(string baseKey, string subKey)
        {
            // Static counterpart of GetKey with the base path fixed in code instead of read from
            // StdBaseKey. It leaves the base key open and reports each step on the console.
            baseKey = @"SOFTWARE\SYMEZA\Archispace Assistant\";
            RegistryKey key;

            try
            {
                key = Registry.CurrentUser.OpenSubKey(baseKey, true);
                if (key == null)
                {
                    key = Registry.CurrentUser.CreateSubKey(baseKey);
                }
                else
                {
                    Console.WriteLine("Base key resolved");
                }
            }
            catch (Exception e)
            {
                e.ToString();
                return null;
            }
            try
            {
                key = Registry.CurrentUser.CreateSubKey(baseKey + "\\" + subKey);
                if (key == null)
                    throw (new Exception("Error creating SubKey"));
                Console.WriteLine("Subkey Done");
            }
            catch
            {
                return null;
            }
            return key;
        }



    }
}
