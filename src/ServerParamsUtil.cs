/*
 * Builds a request parameter string made of three lowercase hex parts. The first is the first 4
 * bytes of the MD5 of reqparam, the second is reqparam XORed with the MD5 of those 4 bytes, and
 * the third is the MD5 of reqparam plus a salt derived from encryptKey. A single MD5 instance is
 * shared by all calls.
 */
using System;
using System.Text;
using System.Security.Cryptography;

public class ServerParamsUtil
{
    private static readonly MD5CryptoServiceProvider crypto = new MD5CryptoServiceProvider();
    
    /// <summary>
    /// ｻｰﾊﾞﾊﾟﾗﾒｰﾀ作成
    /// </summary>
    public static string Encrypt(string reqparam, string encryptKey)
    {
        // reqparamのMD5値計算
        byte[] b = GetMD5Value(reqparam);
        
        /* 4バイトバッファ確保 */
        byte[] buf = new byte[4];
        // Convert.ToString(b, 16) drops leading zeros, so each byte below 16 gets a '0' first,
        // e.g. 0x0a becomes "0a"; this part is always 8 characters.
        StringBuilder reqparamMd5Sb = new StringBuilder();

        for (int i = 0; i < 4; ++i)
        {
            buf[i] = b[i];
            if ((b[i] < 16))
            {
                reqparamMd5Sb.Append('0');
            }

            reqparamMd5Sb.Append(Convert.ToString(b[i], 0x10));
        }
        string reqparamMd5 = reqparamMd5Sb.ToString();

        // requestMd5のMD5値計算(md5ハッシュ用キー作成)
        byte[] md5Key = GetMD5Value(buf);

        // requeatパラメータｻｲｽﾞ取得
        byte[] buf2 = System.Text.Encoding.ASCII.GetBytes(reqparam);

        // 動的にリクエストパラメータ暗号化
        StringBuilder reqparamXorSb = new StringBuilder();
        // The 16-byte key is cycled over the input, so byte 16 reuses key byte 0; this part has 2
        // hex characters per input byte.
        for (int i = 0; i < buf2.Length; ++i)
        {
            buf2[i] ^= md5Key[i % md5Key.Length];
            if ((buf2[i] < 16))
            {
                reqparamXorSb.Append('0');
            }
            reqparamXorSb.Append(Convert.ToString(buf2[i], 0x10));
        }
        string reqparamXor = reqparamXorSb.ToString();

        // The padding letters keep Substring(2, 7) from throwing on short keys, e.g. key "abc"
        // gives "abcABCDEFGHIJKL" and salt "cABCDEF ".
        string cKey = string.Format("{0}ABCDEFGHIJKL", encryptKey);
        string keySalt = cKey.Substring(2, 7) + " ";
        string hashStr = GetMD5String(reqparam + keySalt);

        return reqparamMd5 + reqparamXor + hashStr;
    }

    #region ﾊｯｼｭ関連
    /// <summary>
    /// 文字列のMD5値を計算
    /// </summary>
    private static byte[] GetMD5Value(string str)
    {
        byte[] val = Encoding.UTF8.GetBytes(str);
        return GetMD5Value(val);
    }

    /// <summary>
    /// ﾊﾞｲﾄ配列のMD5を計算
    /// </summary>
    private static byte[] GetMD5Value(byte[] byteValue)
    {
        return crypto.ComputeHash(byteValue);
    }

    /// <summary>
    /// 文字列のMD5値を計算(16進の文字列に変換)
    /// </summary>
    private static string GetMD5String(string str)
    {
        byte[] b = GetMD5Value(str);

        StringBuilder md5Sb = new StringBuilder();

        // Always 16 MD5 bytes, so the result is 32 hex characters.
        for (int i = 0; i < b.Length; ++i)
        {
            if ((b[i] < 16))
            {
                md5Sb.Append('0');
            }
            md5Sb.Append(Convert.ToString(b[i], 0x10));
        } 

        return md5Sb.ToString();
    }
    #endregion
}
