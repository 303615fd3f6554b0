using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// AES (CBC) with a key and IV derived from a fixed passphrase, as Base64 text. The same text always
/// encrypts the same way, so an encrypted tag serves as a PlayerPrefs key.
/// </summary>
public static class DataEncryption
{
    private static readonly byte[] key = SHA256.HashData(Encoding.UTF8.GetBytes("profile data key"));
    private static readonly byte[] iv = MD5.HashData(Encoding.UTF8.GetBytes("profile data iv"));

    public static string Encrypt(string text)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = key;
            return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), iv));
        }
    }

    /// <summary>
    /// Text that is not such ciphertext, like the "" PlayerPrefs returns for a missing key, gives "".
    /// </summary>
    public static string Decrypt(string text)
    {
        try
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(text), iv));
            }
        }
        catch
        {
            return "";
        }
    }
}
