using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DordaDor.Security
{
    /// <summary>
    /// The encryptor of DordaDor.Core.Security under the name the security code knows it by.
    /// </summary>
    public class DefaultEncryptor : DordaDor.Core.Security.DefaultEncryptor
    {
        public DefaultEncryptor()
        {
        }

        public DefaultEncryptor(string text, byte[] key, byte[] iv)
            : base(text, key, iv)
        {
        }
    }

    /// <summary>
    /// Decrypts what DefaultEncryptor made with the same key and initialization vector: base64
    /// cipher text in, plain text out.
    /// </summary>
    public class DefaultDecryptor
    {
        private readonly string m_EncryptedText;
        private readonly byte[] m_Key;
        private readonly byte[] m_IV;

        public DefaultDecryptor()
        {
        }

        public DefaultDecryptor(string encryptedText, byte[] key, byte[] iv)
        {
            m_EncryptedText = encryptedText;
            m_Key = key;
            m_IV = iv;
        }

        public string Decrypt()
        {
            return GetDecrypted(m_EncryptedText, m_Key, m_IV);
        }

        public string GetDecrypted(string encryptedText, byte[] key, byte[] iv)
        {
            byte[] cipher = Convert.FromBase64String(encryptedText ?? string.Empty);
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(key, iv))
            using (MemoryStream stream = new MemoryStream())
            {
                using (CryptoStream crypto = new CryptoStream(stream, decryptor, CryptoStreamMode.Write))
                {
                    crypto.Write(cipher, 0, cipher.Length);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
