using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DordaDor.Core.Security
{
    /// <summary>
    /// Encrypts text with AES (Rijndael, 128 bit blocks, CBC, PKCS7 padding) under the given key
    /// and initialization vector; the result is the cipher text in base64. DefaultDecryptor
    /// reverses it.
    /// </summary>
    public class DefaultEncryptor
    {
        private readonly string m_Text;
        private readonly byte[] m_Key;
        private readonly byte[] m_IV;

        public DefaultEncryptor()
        {
        }

        public DefaultEncryptor(string text, byte[] key, byte[] iv)
        {
            m_Text = text;
            m_Key = key;
            m_IV = iv;
        }

        public string Encrypt()
        {
            return GetEncrypted(m_Text, m_Key, m_IV);
        }

        public string GetEncrypted(string text, byte[] key, byte[] iv)
        {
            byte[] plain = Encoding.UTF8.GetBytes(text ?? string.Empty);
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(key, iv))
            using (MemoryStream stream = new MemoryStream())
            {
                using (CryptoStream crypto = new CryptoStream(stream, encryptor, CryptoStreamMode.Write))
                {
                    crypto.Write(plain, 0, plain.Length);
                }
                return Convert.ToBase64String(stream.ToArray());
            }
        }
    }
}
