/*
 * Converts byte arrays to Base64 strings and Base64 strings back to bytes.
 */
using System;
using Logic;

public class WebResourceM
{
    public static string ToHex(byte[] buf)
    {
        return System.Convert.ToBase64String(buf);
    }

    public static byte[] ToByte(string hex)
    {
        return System.Convert.FromBase64String(hex);
    }
}
