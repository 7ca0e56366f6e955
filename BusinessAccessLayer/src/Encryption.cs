/*
 * Encrypts a string with a password into Base64 text and decrypts it back, using Rijndael with a
 * key and IV both derived from the password.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

public class Encryption
{
	public Encryption()
	{ }

    #region Encryption

    public static string Encrypt(string str, string password)
    {
        byte[] toBeEncrypted = Encoding.Unicode.GetBytes(str);
        // The 32-byte key and then the 16-byte IV come from the same generator in sequence, so
        // Decrypt must request the same sizes in the same order.
        PasswordDeriveBytes pdb = new PasswordDeriveBytes(password, new byte[]
                        {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00});
        return Convert.ToBase64String(Encrypt(toBeEncrypted, pdb.GetBytes(32), pdb.GetBytes(16)));

    }
    private static byte[] Encrypt(byte[] byteArrayToEncrypt, byte[] Key, byte[] IV)
    {
        MemoryStream ms = new MemoryStream();
        Rijndael alg = Rijndael.Create();
        alg.Key = Key;
        alg.IV = IV;
        CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
        cs.Write(byteArrayToEncrypt, 0, byteArrayToEncrypt.Length);
        // Close writes the final padded block, so the bytes are read only afterwards. For example,
        // "ab" (4 UTF-16 bytes) becomes one 16-byte block, which is 24 Base64 characters.
        cs.Close();
        byte[] encryptedData = ms.ToArray();
        ms.Close();
        return encryptedData;

    }
    public static string Decrypt(string str, string password)
    {
        // Keeps only the text before the first comma and turns spaces back into '+', which URL
        // decoding produces from Base64 text.
        str = str.Split(",".ToCharArray())[0];
        str = str.Replace(" ", "+");
        byte[] toBeDecrpted = Convert.FromBase64String(str);
        PasswordDeriveBytes pdb = new PasswordDeriveBytes(password, new byte[]
                        {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00});
        return Encoding.Unicode.GetString(Decrypt(toBeDecrpted, pdb.GetBytes(32), pdb.GetBytes(16)));

    }
    private static byte[] Decrypt(byte[] byteArrayToEncrypt, byte[] Key, byte[] IV)
    {
        MemoryStream ms = new MemoryStream();
        Rijndael alg = Rijndael.Create();
        alg.Key = Key;
        alg.IV = IV;
        CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
        cs.Write(byteArrayToEncrypt, 0, byteArrayToEncrypt.Length);
        cs.Close();
        byte[] decryptedData = ms.ToArray();
        ms.Close();
        return decryptedData;
    }
    #endregion
}
