/*
 * Encrypts and decrypts text with DES, using the first eight characters of a key string and a
 * fixed IV, and carries the ciphertext as Base64. It also reads the ConnectionString app setting
 * and passes it through Decrypt, and it provides an event-log helper like the one in DataFunction.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Configuration;
using System.Data;
using System.Diagnostics;

namespace Cryptographys
{
    public class Cryptography
    {
        #region Security

        /// <summary>
        /// Base64-decodes the input, runs it through a DES decryptor into a MemoryStream and reads
        /// the bytes as UTF-8. The key is the UTF-8 bytes of its first eight characters. A key
        /// shorter than eight characters therefore fails in Substring, and one whose eight
        /// characters take more than eight bytes fails as a DES key. FlushFinalBlock processes the
        /// last block and strips its padding.
        /// </summary>
        public static string Decrypt(string stringToDecrypt, string sEncryptionKey)
        {
            byte[] key = { };
            byte[] IV = { 10, 20, 30, 40, 50, 60, 70, 80 };
            byte[] inputByteArray = new byte[stringToDecrypt.Length];
            try
            {
                key = System.Text.Encoding.UTF8.GetBytes(sEncryptionKey.Substring(0, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                inputByteArray = Convert.FromBase64String(stringToDecrypt);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(key, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                System.Text.Encoding encoding = System.Text.Encoding.UTF8;
                return encoding.GetString(ms.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Decrypt for a device-database connection string kept encrypted; an empty key stands
        /// for the key the product's own connection string is kept with.
        /// </summary>
        public static string Decrypt_BioStar(string stringToDecrypt, string sEncryptionKey)
        {
            return Decrypt(stringToDecrypt, sEncryptionKey == "" ? "ENCRYPTION_KEY_PLACEHOLDER" : sEncryptionKey);
        }

        /// <summary>
        /// Reverse of Decrypt with the same key rule and IV: the UTF-8 bytes are DES-encrypted and
        /// returned as Base64, so Decrypt(Encrypt(s, k), k) gives back s.
        /// </summary>
        public static string Encrypt(string stringToEncrypt, string sEncryptionKey)
        {
            byte[] key = { };
            byte[] IV = { 10, 20, 30, 40, 50, 60, 70, 80 };
            try
            {
                key = System.Text.Encoding.UTF8.GetBytes(sEncryptionKey.Substring(0, 8));
                byte[] inputByteArray;
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                inputByteArray = Encoding.UTF8.GetBytes(stringToEncrypt);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Reads the ConnectionString app setting through ConfigurationSettings and decrypts it
        /// with Decrypt; a setting that cannot be decrypted throws to the caller.
        /// </summary>
        public static string GetDecryptedConnectionString()
        {
            try
            {
                string ConnectionString = Convert.ToString(ConfigurationSettings.AppSettings["ConnectionString"]);
                string connString = Cryptography.Decrypt(ConnectionString, "ENCRYPTION_KEY_PLACEHOLDER");
                return connString;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Same behaviour as DataFunction.WriteErrorToEventLog: it prefixes the caller's file and
        /// line to msg and uses the line as the event ID.
        /// </summary>
        public static void WriteErrorToEventLog(string applicationName, string msg)
        {
            StackFrame sf = new StackFrame(1, true);
            int line = sf.GetFileLineNumber();
            string source = sf.GetFileName() + "\r\n";
            source += "Line: " + line.ToString() + "\r\n"; 
            source += msg;

            if (!EventLog.SourceExists(applicationName))
            {
                EventLog.CreateEventSource(applicationName, "Application");
            }

            EventLog.WriteEntry(applicationName, source, EventLogEntryType.Error, line);
        }
        #endregion
    }
}
