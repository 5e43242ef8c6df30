/*
 * Encrypts a string's UTF-8 bytes with an RSA key given as .NET XML key text and returns Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace K12SmartLessonIClicker.Forms.Utility
{
    public class RASHelper
    {
        //加密
        public static string RASEncryption(string code, string serectKey)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(serectKey);
            byte[] cipherbytes;
            // false selects PKCS#1 v1.5 padding rather than OAEP.
            cipherbytes = rsa.Encrypt(Encoding.UTF8.GetBytes(code), false);
            return Convert.ToBase64String(cipherbytes);
        }      
    }
}
