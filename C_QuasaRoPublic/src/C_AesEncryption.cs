using System;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// Encriptación versión AES.
/// </summary>
public class C_AesEncryption
{
    /// <summary>
    /// Generamos la clave y el vector legal.
    /// </summary>
    public static AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
    private static byte[] key = new byte[32];
    private static byte[] IV = new byte[16];

    /// <summary>
    /// Encripta el texto según los valores de clave e vector.
    /// </summary>
    /// <param name="plainText">Texto a ser encriptado.</param>
    /// <returns>Texto encriptado.</returns>
    public static string Encrypt(string plainText)
    {
        if (string.IsNullOrEmpty(plainText)) return null;
        byte[] encrypted = EncryptStringToBytes_Aes(plainText, key, IV);
        return Convert.ToBase64String(encrypted);
    }

    /// <summary>
    /// Desencripta el texto según los valores de clave e vector.
    /// </summary>
    /// <param name="cipherText">Texto a ser desencriptado.</param>
    /// <returns>Texto desencriptado.</returns>
    public static string Decrypt(string cipherText)
    {
        if (string.IsNullOrEmpty(cipherText)) return null;
        byte[] encrypted = Convert.FromBase64String(cipherText);
        return DecryptStringFromBytes_Aes(encrypted, key, IV);
    }

    /// <summary>
    /// Proceso de encriptación de un string.
    /// </summary>
    /// <param name="plainText">Texto que queremos encriptar.</param>
    /// <param name="Key">Clave de cifrado.</param>
    /// <param name="IV">Vector de cifrado.</param>
    /// <returns></returns>
    private static byte[] EncryptStringToBytes_Aes(string plainText, byte[] Key, byte[] IV)
    {
        if (plainText == null || plainText.Length <= 0) throw new ArgumentNullException("plainText");
        if (Key == null || Key.Length <= 0) throw new ArgumentNullException("Key");
        if (IV == null || IV.Length <= 0) throw new ArgumentNullException("Key");
        byte[] encrypted;

        using (AesCryptoServiceProvider aesAlg = new AesCryptoServiceProvider())
        {
            aesAlg.Key = Key;
            aesAlg.IV = IV;
            ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                    {
                        swEncrypt.Write(plainText);
                    }

                    encrypted = msEncrypt.ToArray();
                }
            }
        }

        return encrypted;
    }

    /// <summary>
    /// Proceso de desncriptación de un string.
    /// </summary>
    /// <param name="cipherText">Texto que queremos desencriptar.</param>
    /// <param name="Key">Clave de cifrado.</param>
    /// <param name="IV">Vector de cifrado.</param>
    /// <returns></returns>
    private static string DecryptStringFromBytes_Aes(byte[] cipherText, byte[] Key, byte[] IV)
    {
        if (cipherText == null || cipherText.Length <= 0) throw new ArgumentNullException("cipherText");
        if (Key == null || Key.Length <= 0) throw new ArgumentNullException("Key");
        if (IV == null || IV.Length <= 0) throw new ArgumentNullException("Key");
        
        string plaintext = null;
       
        using (AesCryptoServiceProvider aesAlg = new AesCryptoServiceProvider())
        {
            aesAlg.Key = Key;
            aesAlg.IV = IV;
            ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

            using (MemoryStream msDecrypt = new MemoryStream(cipherText))
            {
                using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                {
                    using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                    {
                        plaintext = srDecrypt.ReadToEnd();
                    }
                }
            }
        }

        return plaintext;
    }
}
