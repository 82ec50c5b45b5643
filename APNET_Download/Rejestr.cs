/*
 * Reads and writes the program's per-user settings in the registry under HKEY_CURRENT_USER at
 * StdBaseKey, and reads the machine-wide install folder from HKEY_LOCAL_MACHINE. Each setting
 * property resolves its subkey through GetKey, which creates missing keys and hands back a
 * writable key, and then either writes through SetValue or reads with a fallback default. Values
 * are stored as strings, so typed properties convert on the way in and on the way out.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace APNET_Download
{
    class Rejestr
    {
        /// <summary>
        /// Root path under HKEY_CURRENT_USER for all per-user settings; it ends in a backslash so
        /// GetTest can append a subkey name directly.
        /// </summary>
        public string StdBaseKey = @"SOFTWARE\SYMEZA\Archispace Assistant\";


        /// <summary>
        /// Sprawdzam wejscie w rodzięliowe foldery ( RegSubKeys ).
        /// </summary>
        /// <param name="SubKey">Ścieżka wejścia w poszczególne podsekcje ( Config , Config2 ...).</param>
        /// <param name="Name">Nazwa wartości.</param>
        /// <returns></returns>
        public string GetTest(string SubKey, string Name)
        {
            string rv = null;

            // Opened read-only; a missing key and a missing value both give null, so callers
            // cannot tell the two apart.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(StdBaseKey + SubKey);

            if (rk != null)
            {
                object val = rk.GetValue(Name);
                if (val != null)
                {
                    rv = val.ToString();
                }
            }


            return rv;
        }

        /// <summary>
        /// Stored as the text "True" or "False" from bool.ToString, which Convert.ToBoolean parses
        /// back; with nothing stored, the default "False" makes the getter return false.
        /// </summary>
        public Boolean FastView
        {
            set
            {
                RegistryKey rk = GetKey("c", "ProgramLastStatus");
                SetValue(rk, "FastView", value.ToString());
            }
            get
            {
                RegistryKey rk = GetKey("c", "ProgramLastStatus");
                return Convert.ToBoolean(rk.GetValue("FastView", "False"));
            }
        }
        /// <summary>
        /// Language code kept in ProgramConfig, defaulting to "pl" when unset; GenerateFile uses it
        /// to name the second translation file, so "en" gives en.csv.
        /// </summary>
        public String Program_Language
        {
            set
            {
                RegistryKey rk = GetKey("c", "ProgramConfig");
                SetValue(rk, "LanguageProgram", value.ToString());
            }
            get
            {
                RegistryKey rk = GetKey("c", "ProgramConfig");
                return Convert.ToString(rk.GetValue("LanguageProgram", "pl"));
            }
        }
        /// <summary>
        /// Kept in its own AppVersion subkey, under a value of the same name; reads as "0" until a
        /// version has been stored.
        /// </summary>
        public String Version
        {
            set
            {
                RegistryKey rk = GetKey("c", "AppVersion");
                SetValue(rk, "AppVersion", value.ToString());
            }
            get
            {
                RegistryKey rk = GetKey("c", "AppVersion");
                //Zabezpieczenie na wypadek brku mozliwosci zwrócenia wartości.
                return Convert.ToString(rk.GetValue("AppVersion", "0"));
            }
        }
        /// <summary>
        /// Shares the ProgramConfig subkey with Program_Language; an unset path reads as "0" rather
        /// than as an empty string.
        /// </summary>
        public String ProgramPath
        {
            set
            {
                RegistryKey rk = GetKey("c", "ProgramConfig");
                SetValue(rk, "PathProgram", value.ToString());
            }
            get
            {
                RegistryKey rk = GetKey("c", "ProgramConfig");
                return Convert.ToString(rk.GetValue("PathProgram", "0"));
            }
        }

        public void SetValue(RegistryKey key,
            string valueName, object valueValue)
        {
            // Any exception from the write is caught and dropped, so the property setters return
            // normally even when the value was not stored.
            try
            {
                key.SetValue(valueName, valueValue);
                Console.WriteLine("Key value set OK");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pobiera z rejestru informację, ścieżkę instalacji programu.
        /// </summary>
        public static String ProgramInstallFolder
        {
            get
            {
                string s = "";

                // The Wow6432Node key exists on 64-bit Windows, where it holds the 32-bit view of
                // HKLM\SOFTWARE; its presence decides which of the two config paths is read.
                RegistryKey rka = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node");
                if (rka != null)
                {
                    RegistryKey rk = Registry.LocalMachine
                        .OpenSubKey(@"SOFTWARE\Wow6432Node\SYMEZA\Archispace Assistant\ProgramConfig");
                    if (rk != null)
                    {
                        //Pobranie wartości ścieżki programu.
                        s = (string)rk.GetValue("ProgramInstallFolder");
                    }
                }
                else
                {
                    RegistryKey rk = Registry.LocalMachine
                        .OpenSubKey(@"SOFTWARE\SYMEZA\Archispace Assistant\ProgramConfig");
                    if (rk != null)
                    {
                        //Pobranie wartości ścieżki programu.
                        s = (string)rk.GetValue("ProgramInstallFolder");
                    }
                }
                // Empty when the config key is missing, and null when the key exists but lacks the
                // ProgramInstallFolder value.
                return s;
            }
        }

        //GetKey ( zwraca klucz )
        public RegistryKey GetKey(string baseKey, string subKey)
        {
            // From here on the path always starts at StdBaseKey, so subKey "ProgramConfig" lands
            // beside AppVersion and ProgramLastStatus under the same root.
            baseKey = StdBaseKey;

            //Tworzenie klucza.
            RegistryKey key;

            // The base key is opened writable or created if absent; any failure here, such as
            // denied access, returns null.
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
            catch (Exception ex)
            {
                ex.ToString();
                return null;
            }

            // Tworzenie Subkey jako kluczy.
            try
            {
                // The base key is closed because only the subkey is returned; CreateSubKey opens
                // an existing subkey for writing or creates it, so the result is writable either
                // way and can go straight to SetValue.
                key.Close();
                key = Registry.CurrentUser.CreateSubKey(baseKey + "\\" + subKey);
                if (key == null)
                {
                    throw new Exception("Error creating SubKey");
                }
                Console.WriteLine("Subkey Done");

            }
            catch
            {
                // Any failure while creating the subkey also yields null.
                return null;
            }
            return key;
        }
    }
}
