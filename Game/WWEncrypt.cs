/*
 * Encrypts, decrypts and hashes data. The byte methods run DES in CBC mode with PKCS7 padding and
 * the class's fixed key and IV, so Decrypt reverses Encrypt. The string methods wrap them with
 * UTF-8 and Base64 and turn any exception into a logged empty string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class WWEncrypt
{
    static readonly byte[] kKey = new byte[]{(byte)'K', (byte)'E', (byte)'Y', (byte)'_', (byte)'H', (byte)'E', (byte)'R', (byte)'E' };
    static readonly byte[] kIV = new byte[]{(byte)'I', (byte)'V', (byte)'_', (byte)'H', (byte)'E', (byte)'R', (byte)'E', (byte)'!' };

    public static byte[] Encrypt(byte[] data)
    {
        DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
        provider.Mode = CipherMode.CBC;
        provider.Padding = PaddingMode.PKCS7;
        provider.Key = kKey;
        provider.IV = kIV;
        MemoryStream memStream = new MemoryStream();
        CryptoStream crptStream = new CryptoStream(memStream,provider.CreateEncryptor(), CryptoStreamMode.Write);
        crptStream.Write(data, 0, data.Length);
        // FlushFinalBlock writes the padded last block; reading memStream before this call would
        // lose that block.
        crptStream.FlushFinalBlock();
        byte[] rtn = memStream.ToArray();
        crptStream.Close();

        return rtn;
    }

    public static byte[] Decrypt(byte[] data)
    {
        DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
        provider.Mode = CipherMode.CBC;
        provider.Padding = PaddingMode.PKCS7;
        provider.Key = kKey;
        provider.IV = kIV;
        MemoryStream memStream = new MemoryStream(data);
        CryptoStream crptStream = new CryptoStream(memStream, provider.CreateDecryptor(), CryptoStreamMode.Read);
        MemoryStream outputStream = new MemoryStream();
        
        byte[] buf = new byte[1024];
        int length = 0;
        // Reads the plaintext in 1024-byte chunks until Read returns 0; bad padding throws a
        // CryptographicException here.
        while((length = crptStream.Read(buf,0,buf.Length)) > 0)
        {
            outputStream.Write(buf,0,length);
        }
        
        byte[] rtn = outputStream.ToArray();
        crptStream.Close();

        return rtn;
    }

    public static string Encrypt(string data)
    {
        try
        {
            byte[] plain = UTF8Encoding.UTF8.GetBytes(data);
            byte[] encrypted = WWEncrypt.Encrypt(plain);
            return Convert.ToBase64String(encrypted);
        }
        catch (Exception e)
        {
            Logger.Log(e.ToString());
            // Even empty input encrypts to one padded block, so an empty result here always means
            // the call failed.
            return String.Empty;
        }

    }

    public static string Decrypt(string data)
    {
        try
        {
            byte[] encrypted = Convert.FromBase64String(data);
            byte[] plain = WWEncrypt.Decrypt(encrypted);
            return UTF8Encoding.UTF8.GetString(plain);
        }
        catch (Exception e)
        {
            Logger.Log(e.ToString());
            // Bad Base64, bad padding and null input all land here, and an empty plaintext also
            // decrypts to an empty string, so the two cases can't be told apart.
            return String.Empty;
        }

    }

    public static string GetMd5String(string str)
    {
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] data = UTF8Encoding.UTF8.GetBytes(str);
        byte[] checksum = md5.ComputeHash(data);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < checksum.Length; i++)
        {
            // "x2" gives two lowercase hex digits per byte, so the 16-byte MD5 digest becomes 32
            // characters.
            sb.Append(checksum[i].ToString("x2"));
        }

        return sb.ToString();
    }

    public static string ShuffleString(string str)
    {
        char[] charArray = str.ToCharArray();
        Array.Reverse(charArray);
        // Example: "abcde" reverses to "edcba" and half is 2, so "ed" and "cba" are swapped into
        // "cbaed" before hashing.
        int half = (Mathf.FloorToInt(charArray.Length / 2));
        string strFirst = new string(charArray, 0, half);
        string strSec = new string(charArray, half, charArray.Length - half);
        return GetMd5String(strSec + strFirst);
    }
}
