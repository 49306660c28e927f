/*
 * Extension methods that encrypt a string with DES using the fixed key and iv fields, and decrypt
 * it again. Crypt encodes text as UTF-16, encrypts with the DES defaults (CBC mode, PKCS7 padding)
 * and returns base64; Decrypt expects exactly that output.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
public static class StringUtil
{
    private static byte[] key = { 1, 2, 3, 4, 5, 6, 7, 8 };
    private static byte[] iv = { 1, 2, 3, 4, 5, 6, 7, 8 };

    public static string Crypt(this string text)
    {
        SymmetricAlgorithm algorithm = DES.Create();
        ICryptoTransform transform = algorithm.CreateEncryptor(key, iv);
        byte[] inputbuffer = Encoding.Unicode.GetBytes(text);
        // Padding rounds up to 8-byte blocks: "ab" is 4 bytes, padded to 8, which gives 12 base64
        // characters.
        byte[] outputBuffer = transform.TransformFinalBlock(inputbuffer, 0, inputbuffer.Length);
        return Convert.ToBase64String(outputBuffer);
    }

    public static string Decrypt(this string text)
    {
        SymmetricAlgorithm algorithm = DES.Create();
        ICryptoTransform transform = algorithm.CreateDecryptor(key, iv);
        // Input that is not base64 throws FormatException; data not encrypted with the same key
        // and iv usually fails with a CryptographicException.
        byte[] inputbuffer = Convert.FromBase64String(text);
        byte[] outputBuffer = transform.TransformFinalBlock(inputbuffer, 0, inputbuffer.Length);
        return Encoding.Unicode.GetString(outputBuffer);
    }
}
