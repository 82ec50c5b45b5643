/*
 * Stores and reads the program's per-user settings as values in the current user's registry hive,
 * under the base path held in StdBaseKey. Almost every property and method first calls GetKey for
 * a named subkey such as ProgramConfig, Parametry, AppVersion, ProgramLastStatus or DataBase\Sync,
 * and then reads a value with a fixed default or writes it through SetValue. Values are kept as
 * strings, so booleans become "True" or "False" and numbers keep whatever text the caller passed
 * in. Login passwords go through Kryptografia with one fixed key string, so a read matches a write
 * only while both use that same key.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using Microsoft.Win32;
using MidaNo;
using System.Security.Cryptography;


namespace AP2
{
    /// <summary>
    /// Holds no state apart from StdBaseKey, and each access opens a new registry key handle, so
    /// several instances see the same data as long as StdBaseKey keeps its default.
    /// </summary>
    internal class Rejestr
    {
        /// <summary>
        /// Ends with a backslash, so nu_GetTest can append a subkey name directly to it; GetKey
        /// also uses it in place of whatever baseKey argument it receives.
        /// </summary>
        public string StdBaseKey = @"SOFTWARE\SYMEZA\Archispace Assistant\";

        # region public void GetLoginPassRejestr(ref string Haslo, ref string Login)
        /// <summary>
        /// Metoda pozwalająca pobrać login i haslo administratora z rejestru Windows
        /// </summary>
        /// <param name="Haslo">haslo doestępu</param>
        /// <param name="Login">Login do programu</param>
        public void GetLoginPassRejestr(ref string Haslo, ref string Login)
        {
            RegistryKey Key;
            Key = GetKey("c", "ProgramConfig");
            string Pas = (string)Key.GetValue("Synch_Pass", "");
            // The ref arguments are assigned only when a non-empty encrypted password is stored,
            // so with nothing saved the caller's Haslo and Login keep the values they came in
            // with.
            if (Pas.Length > 0)
            { 
                Haslo = Kryptografia.Decrypt(Pas, "testowe"); 
                Login = (string)Key.GetValue("Synch_Log", "");
            }          
        }
        public bool GetNewsViewed()
        {
            try
            {
                RegistryKey Key;
                Key = GetKey("c", "ProgramConfig");
                // The stored text is parsed case-insensitively as a boolean. A missing value gives
                // "False", and a non-string value, text that is not a boolean, or a null key
                // throws inside the try, so each of these returns false.
                bool Viewed = Convert.ToBoolean((string)Key.GetValue("News", "False"));
                return Viewed;
            }
            catch { return false; }
        }
        public void SetNewsViewed()
        {
            // Works on a new Rejestr instance and not on this one, so a changed StdBaseKey on the
            // calling instance is not used here; the same applies to the setters below that create
            // rtw.
            Rejestr rt = new Rejestr();
            RegistryKey Key;
            Key = rt.GetKey("c", "ProgramConfig");
            rt.SetValue(Key, "News", "True");
        }
        public void GetSyncPath(ref string Path)
        {
            RegistryKey Key;
            Key = GetKey("c", "DataBase\\Sync");
            // Returns an empty string when the DataBase\Sync subkey has no Path value.
            Path = (string)Key.GetValue("Path", "");
        }
        public void GetLoginPassRejestr(ref string Haslo, ref string Login, ref bool remember)
        {
            RegistryKey Key;
            Key = GetKey("c", "ProgramConfig");
            string Pas = (string)Key.GetValue("Synch_Pass", "");
            if (Pas.Length > 0)
            {
                Haslo = Kryptografia.Decrypt(Pas, "testowe");
                Login = (string)Key.GetValue("Synch_Log", "");
                // Reads the "True"/"False" text written by the three-argument SetLoginPassRejestr;
                // when the value is missing, the default false is used.
                remember = Convert.ToBoolean(Key.GetValue("Synch_Remember", false));
            }
        }
        #endregion
        # region public void SetLoginPassRejestr(ref string Haslo, ref string Login)
        /// <summary>
        /// Metoda pozwalająca ustawic login i haslo administratora z rejestru Windows
        /// </summary>
        /// <param name="Haslo">haslo doestępu</param>
        /// <param name="Login">Login do programu</param>
        public void SetLoginPassRejestr(ref string Haslo, ref string Login)
        {
            // Uses the same fixed key string as the readers above, so passwords stored here
            // decrypt correctly in GetLoginPassRejestr. The ref parameters are only read and are
            // left unchanged.
            string zakodowane_haslo = Kryptografia.Encrypt(Haslo, "testowe");
            Rejestr rtw = new Rejestr();
            RegistryKey Key;
            Key = rtw.GetKey("c", "ProgramConfig");
            rtw.SetValue(Key, "Synch_Pass", zakodowane_haslo);
            rtw.SetValue(Key, "Synch_Log", Login);
        }

        public void SetLoginPassRejestr(ref string Haslo, ref string Login, bool remember)
        {
            string zakodowane_haslo = Kryptografia.Encrypt(Haslo, "testowe");
            Rejestr rtw = new Rejestr();
            RegistryKey Key;
            Key = rtw.GetKey("c", "ProgramConfig");
            rtw.SetValue(Key, "Synch_Pass", zakodowane_haslo);
            rtw.SetValue(Key, "Synch_Log", Login);
            // Stored as bool.ToString(), which gives "True" or "False", the form that
            // Convert.ToBoolean in the matching getter parses.
            rtw.SetValue(Key, "Synch_Remember", remember.ToString());
        }
        #endregion
        #region public void SetSyncData()
        public void SetSyncData()
        {
            DateTime data = DateTime.Now;

            Rejestr rtw = new Rejestr();
            RegistryKey Key;
            Key = rtw.GetKey("c", "ProgramConfig");
            // DateTime.ToString() with no format uses the current culture, so the stored text
            // looks different on machines with other regional settings.
            rtw.SetValue(Key, "Synch_Data", data.ToString());
        }
        #endregion

        #region public string UnzipFolder { get; set; }
        /// <summary>
        /// Metody pozwalają ustawic i odczytac pozycje w rejestrze okreslające ostatni folder rozpakowania
        /// </summary>
        public string UnzipFolder
        {
            get
            {
                RegistryKey Key;
                Key = GetKey("c", "ProgramLastStatus");
                // A missing LastUnzipPath value gives an empty string; the setter calls
                // value.ToString(), so assigning null throws before anything is written, and the
                // same holds for every setter below.
                return Convert.ToString(Key.GetValue("LastUnzipPath", ""));
            }
            set
            {
                RegistryKey Key;
                Key = GetKey("c", "ProgramLastStatus");
                SetValue(Key, "LastUnzipPath", value.ToString());
            }
        }
        #endregion
        #region Parametry
        /// <summary>
        /// Metody pozwalają ustawic i odczytac parametry programu zapisane w rejestrze
        /// </summary>
        public string Parametr_ACAD17
        {
            get
            {
                RegistryKey Key;
                Key = GetKey("c", "Parametry");
                // Kept as the string "true" or "false" and not as a bool, so callers compare or
                // parse the text themselves.
                return Convert.ToString(Key.GetValue("Parametr_ACAD17", "true"));
            }
            set
            {
                RegistryKey Key;
                Key = GetKey("c", "Parametry");
                SetValue(Key, "Parametr_ACAD17", value.ToString());
            }
        }

        public string Parametr_Skala
        {
            get
            {
                RegistryKey Key;
                Key = GetKey("c", "Parametry");
                // The default "1,0" uses a comma as the decimal separator.
                return Convert.ToString(Key.GetValue("Parametr_Skala", "1,0"));
            }
            set
            {
                RegistryKey Key;
                Key = GetKey("c", "Parametry");
                SetValue(Key, "Parametr_Skala", value.ToString());
            }
        }

        public string Parametr_SkalaXYZ
        {
            get
            {
                RegistryKey Key;
                Key = GetKey("c", "ProgramConfig");
                // Kept under ProgramConfig, not Parametry, under the value name AutoCAD_SkalaXYZ.
                // The default holds three comma-decimal numbers separated by semicolons, one for
                // each axis.
                return Convert.ToString(Key.GetValue("AutoCAD_SkalaXYZ", "1,0;1,0;1,0"));
            }
            set
            {
                RegistryKey Key;
                Key = GetKey("c", "ProgramConfig");
                SetValue(Key, "AutoCAD_SkalaXYZ", value.ToString());
            }
        }

        public string Parametr_Obrot
        {
            get
            {
                RegistryKey Key;
                Key = GetKey("c", "Parametry");
                return Convert.ToString(Key.GetValue("Parametr_Obrot", "0"));
            }
            set
            {
                RegistryKey Key;
                Key = GetKey("c", "Parametry");
                SetValue(Key, "Parametr_Obrot", value.ToString());
            }
        }

        public string Parametr_Jesnostka
        {
            get
            {
                RegistryKey Key;
                Key = GetKey("c", "Parametry");
                // When the value is missing, "mm" is returned.
                return Convert.ToString(Key.GetValue("Parametr_Jesnostka", "mm"));
            }
            set
            {
                RegistryKey Key;
                Key = GetKey("c", "Parametry");
                SetValue(Key, "Parametr_Jesnostka", value.ToString());
            }
        }

        public string DB_Language
        {
            get
            {
                RegistryKey Key;
                Key = GetKey("c", "ProgramConfig");
                // When no database language is stored, "pl" is returned.
                return Convert.ToString(Key.GetValue("LanguageDB", "pl"));
            }
            set
            {
                RegistryKey Key;
                Key = GetKey("c", "ProgramConfig");
                SetValue(Key, "LanguageDB", value.ToString());
            }
        }

        public string AppVersionLastActualisation
        {
            get
            {
                RegistryKey Key;
                Key = GetKey("c", "AppVersion");
                // Each of the three AppVersion entries returns "0" when missing, so an install
                // with no stored version reads as "0".
                return Convert.ToString(Key.GetValue("AppVersionLastActualisation", "0"));
            }
            set
            {
                RegistryKey Key;
                Key = GetKey("c", "AppVersion");
                SetValue(Key, "AppVersionLastActualisation", value.ToString());
            }
        }
        public string Version
        {
            get
            {
                RegistryKey Key;
                Key = GetKey("c", "AppVersion");
                return Convert.ToString(Key.GetValue("AppVersion", "0"));
            }
            set
            {
                RegistryKey Key;
                Key = GetKey("c", "AppVersion");
                SetValue(Key, "AppVersion", value.ToString());
            }
        }

        public string SubVersion
        {
            get
            {
                RegistryKey Key;
                Key = GetKey("c", "AppVersion");
                return Convert.ToString(Key.GetValue("SubVersion", "0"));
            }
            set
            {
                RegistryKey Key;
                Key = GetKey("c", "AppVersion");
                SetValue(Key, "SubVersion", value.ToString());
            }
        }

        public string nu_GetTest(string SubKey, string Name)
        {            
            string retVal = null;            
            // Opens the key read-only and never creates it, unlike GetKey, so a missing subkey or
            // value gives null and leaves the registry untouched.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(StdBaseKey + SubKey);
            if (key != null)
            {
                object val = key.GetValue(Name);
                if (val != null) { retVal = val.ToString(); }
            }
            return retVal;
        }

        #endregion
        #region public string DB_Path { get; set; }
        /// <summary>
        /// Metody pozwalają ustawic i odczytac pozycje w rejestrze okreslające lokalizację bazy danych
        /// </summary>
        public string DB_Path
        {
            get
            {
                RegistryKey Key;
                Key = GetKey("c", "ProgramConfig");
                // A missing PathDB gives "0", not an empty string.
                return Convert.ToString(Key.GetValue("PathDB", "0"));
            }
            set
            {
                RegistryKey Key;
                Key = GetKey("c", "ProgramConfig");
                SetValue(Key, "PathDB", value.ToString());
            }
        }
        #endregion
        #region public string ProgramPath { get; set; }
        /// <summary>
        /// Metody pozwalają ustawic i odczytac pozycje w rejestrze okreslające lokalizację programu
        /// </summary>
        public string ProgramPath
        {
            get
            {
                RegistryKey Key;
                Key = GetKey("c", "ProgramConfig");
                // As with DB_Path, a missing value gives "0".
                return Convert.ToString(Key.GetValue("PathProgram", "0"));
            }
            set
            {
                RegistryKey Key;
                Key = GetKey("c", "ProgramConfig");
                SetValue(Key, "PathProgram", value.ToString());
            }
        }
        #endregion

        #region public string Program_Language { get; set; }
        /// <summary>
        /// Metody pozwalają ustawic i odczytac pozycje w rejestrze okreslające język programu
        /// </summary>
        public string Program_Language
        {
            get
            {
                RegistryKey Key;
                Key = GetKey("c", "ProgramConfig");
                string getVal=Convert.ToString(Key.GetValue("LanguageProgram", "--"));
                // "--" marks a missing value; the getter then falls back to the two-letter
                // language code of the current culture, for example "pl" for pl-PL or "en" for
                // en-US. This fallback is not written back to the registry.
                if(getVal=="--")
                {
                    getVal=CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                }
                
                return getVal;
            }
            set
            {
                RegistryKey Key;
                Key = GetKey("c", "ProgramConfig");
                SetValue(Key, "LanguageProgram", value.ToString());
            }
        }
        #endregion

        #region public void SetValue(RegistryKey key, string valueName, object valueValue)
        /// <summary>
        /// Metoda pozwalająca ustawic wartośc w wybranym kluczu rejestru Windows
        /// </summary>
        /// <param name="key">Klucz rejestru</param>
        /// <param name="valueName">nazwa w kluczu</param>
        /// <param name="valueValue">wartość w kluczu</param>           
        public void SetValue(RegistryKey key, string valueName, object valueValue)
        {
            try
            {
                // Any exception, including a null key passed in from a failed GetKey, is caught
                // and the write is dropped with no message; the console line is printed only after
                // a successful write.
                key.SetValue(valueName, valueValue);
                System.Console.WriteLine("Key value set OK");               
            }
            catch { }
        }
        #endregion
        #region public RegistryKey GetKey(string baseKey, string subKey)
   
        public RegistryKey GetKey(string baseKey, string subKey)
        {
            // The first parameter is replaced at once, so callers' "c" has no effect and every key
            // sits under StdBaseKey.
            baseKey = StdBaseKey;
            RegistryKey key;
            try
            {
                // Opens the base key with write access and creates it on first run. If either step
                // throws, null is returned before any subkey is touched.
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
                
                // Only the base key handle is closed here; CreateSubKey then opens the existing
                // base\subKey path with write access, or creates it. The caller gets that handle,
                // or null if it could not be made.
                key.Close();
                key = Registry.CurrentUser.CreateSubKey(baseKey + @"\" + subKey); 
                if (key == null)
                {
                    throw new Exception("Error creating SubKey");                   
                }
            }
            catch
            {                
                return null;
            }
            return key;
        }
        #endregion
    }
}
