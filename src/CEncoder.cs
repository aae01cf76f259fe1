/*
 * Provides string extension methods that turn text into DES-encrypted uppercase hex and back. Core
 * and HrpHttp use this format for query values sent to the HTTP service and for replies read from
 * it. Both directions build key and IV from the first eight characters of the same constant, so
 * they must stay in step. Any exception yields an empty string instead of propagating.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;


namespace zentavel.qj.anzhuang
{
    public static class CEncoder
    {
        const string deskey = "DES_KEY_PLACEHOLDER";

        /// <summary>
        /// 加密
        /// </summary>
        public static string Encode(this string str)
        {
            try
            {
                DESCryptoServiceProvider dp = new DESCryptoServiceProvider();
                // DES needs an 8-byte key, and eight characters give eight bytes only when each is
                // single-byte in UTF-8.
                dp.Key = Encoding.UTF8.GetBytes(deskey.Substring(0, 8));
                dp.IV = Encoding.UTF8.GetBytes(deskey.Substring(0, 8));
                byte[] conv = Encoding.UTF8.GetBytes(str);
                MemoryStream mss = new MemoryStream();
                CryptoStream cs = new CryptoStream(mss, dp.CreateEncryptor(), CryptoStreamMode.Write);
                cs.Write(conv, 0, conv.Length);
                cs.FlushFinalBlock();
                StringBuilder ret = new StringBuilder();
                foreach (byte b in mss.ToArray())
                {
                    // Each cipher byte becomes two hex digits, so 0x0A becomes "0A" and the output
                    // is twice the padded cipher length.
                    ret.AppendFormat("{0:X2}", b);
                }
                mss.Close();
                return ret.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 解密
        /// </summary>
        public static string Decode(this string str)
        {
            try
            {
                DESCryptoServiceProvider dp = new DESCryptoServiceProvider();
                dp.Key = Encoding.UTF8.GetBytes(deskey.Substring(0, 8));
                dp.IV = Encoding.UTF8.GetBytes(deskey.Substring(0, 8));
                // Reads hex pairs, so a trailing odd character is ignored and a non-hex pair
                // throws, which makes the method return empty.
                byte[] conv = new byte[str.Length / 2];
                for (int i = 0; i < str.Length / 2; i++)
                {
                    conv[i] = (byte)Convert.ToInt32(str.Substring(i * 2, 2), 16);
                }
                MemoryStream mss = new MemoryStream();
                CryptoStream cs = new CryptoStream(mss, dp.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(conv, 0, conv.Length);
                cs.FlushFinalBlock();
                mss.Close();
                return Encoding.UTF8.GetString(mss.ToArray());
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
