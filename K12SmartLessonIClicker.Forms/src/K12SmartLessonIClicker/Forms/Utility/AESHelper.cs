using System;
using System.Security.Cryptography;
using System.Text;

namespace K12SmartLessonIClicker.Forms.Utility
{
    public class AESHelper
    {
        private const string Key = "K12SmartLessonIClicker.Record.01";

        private const string IV = "IClicker.Record!";

        //加密，返回Base64
        public static string EncryptAes(string text)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(Encoding.UTF8.GetBytes(Key), Encoding.UTF8.GetBytes(IV)))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        //解密
        public static string DecryptAes(string text)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(Encoding.UTF8.GetBytes(Key), Encoding.UTF8.GetBytes(IV)))
            {
                byte[] bytes = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }
    }
}
