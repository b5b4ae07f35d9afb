using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encodings of values the client sends. Des encrypts a string (UTF-8) with DES in CBC mode and
/// PKCS7 padding and gives the result in Base64; CmdLoadExistedChar sends client_os this way.
/// The code names no key: the one here is a placeholder, to be set to the server's.
/// </summary>
public static class Encrypt
{
    static readonly byte[] desKey = Encoding.ASCII.GetBytes("YOUR_KEY");

    public static string Des(string text)
    {
        using (DES des = DES.Create())
        {
            des.Key = desKey;
            des.IV = desKey;
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            byte[] plain = Encoding.UTF8.GetBytes(text);
            using (ICryptoTransform encryptor = des.CreateEncryptor())
            {
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }
    }
}
