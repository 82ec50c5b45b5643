/*
 * Encrypts and decrypts byte arrays, strings and files with Rijndael, using either a given key and
 * IV or a password. Each password overload builds a PasswordDeriveBytes from the password and the
 * same fixed salt, then takes 32 key bytes and the next 16 IV bytes. So the same password gives
 * the same key and IV in every overload. The string and byte-array forms hand off to the keyed
 * byte-array methods, while the file forms stream through a CryptoStream in 4096-byte chunks.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace MidaNo
{
    class Kryptografia
    {

        /// <summary>
        /// The 32-byte key from the password overloads selects 256-bit Rijndael, and the IV must
        /// match the 16-byte default block size. Close must come before ToArray because it flushes
        /// the final padded block, and without it the last block would be missing from the result.
        /// </summary>
        public static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearData, 0, clearData.Length);
            cs.Close();
            byte[] encryptedData = ms.ToArray();
            return encryptedData;
        }

        public static string Encrypt(string clearText, string Password)
        {
            // Zamiana ciągu na tablicę bajtów
            byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
            // The clear bytes are UTF-16, which Decrypt(string, string) relies on when decoding.
            // This salt must match the one in the Decrypt overloads, or the same password would
            // derive a different key.
            byte[] salt = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            // The key is read before the IV because GetBytes continues one derived stream.
            // Swapping the two calls gives other values, and earlier output would no longer
            // decrypt.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, salt);
            // Szyfrowanie
            byte[] encryptedData = Encrypt(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));
            // Powrót do ciągu
            return Convert.ToBase64String(encryptedData);
        }


        public static byte[] Encrypt(byte[] clearData, string Password)
        {
            byte[] salt = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, salt);

            return Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        /// <summary>
        /// fileOut is created or overwritten before any reading starts. The loop's last pass reads
        /// 0 bytes and writes nothing, which only ends the loop.
        /// </summary>
        public static void Encrypt(string fileIn, string fileOut, string Password)
        {
            // Deklaracja strumieni wejściowego i wyjściowego
            FileStream fsIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
            FileStream fsOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write);
            byte[] salt = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, salt);
            // Deklaracja algorytmu symetrycznego
            Rijndael alg = Rijndael.Create();
            alg.Key = pdb.GetBytes(32);
            alg.IV = pdb.GetBytes(16);
            // Zdefiniowanie strumienia
            CryptoStream cs = new CryptoStream(fsOut, alg.CreateEncryptor(), CryptoStreamMode.Write);
            // Operacja szyfrowania na pliku
            int bufferLen = 4096;
            byte[] buffer = new byte[bufferLen];
            int bytesRead;
            do
            {
                bytesRead = fsIn.Read(buffer, 0, bufferLen);
                cs.Write(buffer, 0, bytesRead);
            } while (bytesRead != 0);
            // Zamknięcie strumieni       
            cs.Close();
            // Closing cs also closes fsOut, since CryptoStream disposes its underlying stream by
            // default, so only fsIn is closed here.
            fsIn.Close();
        }


        /// <summary>
        /// cipherData must hold the whole ciphertext, because padding is checked and removed only
        /// when Close flushes the final block. A wrong key or IV usually fails there rather than on
        /// Write.
        /// </summary>
        public static byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(cipherData, 0, cipherData.Length);
            cs.Close();
            byte[] decryptedData = ms.ToArray();
            return decryptedData;
        }
        /// <summary>
        /// Expects Base64 text as made by Encrypt(string, string); other text makes
        /// FromBase64String throw before any decryption.
        /// </summary>
        public static string Decrypt(string cipherText, string Password)
        {
            // Zamiana ciągu na tablicę bajtów
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            byte[] salt = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, salt);
            // Dekodowanie
            byte[] decryptedData = Decrypt(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));
            // Powrót do ciągu
            return System.Text.Encoding.Unicode.GetString(decryptedData);
        }
        public static byte[] Decrypt(byte[] cipherData, string Password)
        {
            byte[] salt = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, salt);

            return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
        }
        /// <summary>
        /// fileOut is created before the ciphertext is checked, so a failed decryption can leave an
        /// incomplete output file behind.
        /// </summary>
        public static void Decrypt(string fileIn, string fileOut, string Password)
        {
            // Deklaracja strumieni wejściowego i wyjściowego
            FileStream fsIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
            FileStream fsOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write);
            byte[] salt = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, salt);
            // Deklaracja algorytmu symetrycznego
            Rijndael alg = Rijndael.Create();
            alg.Key = pdb.GetBytes(32);
            alg.IV = pdb.GetBytes(16);
            // Zdefiniowanie strumienia
            CryptoStream cs = new CryptoStream(fsOut, alg.CreateDecryptor(), CryptoStreamMode.Write);
            // Operacja deszyfrowania na pliku
            int bufferLen = 4096;
            byte[] buffer = new byte[bufferLen];
            int bytesRead;
            do
            {
                bytesRead = fsIn.Read(buffer, 0, bufferLen);
                cs.Write(buffer, 0, bytesRead);
            } while (bytesRead != 0);
            // Zamknięcie strumieni       
            try
            {
                cs.Close();
            }
            finally
            {
                // Both files are closed also when a wrong password makes cs.Close throw.
                fsOut.Close();
                fsIn.Close();
            }
        }




    }
}
