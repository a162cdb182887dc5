/*
 * Manages the symmetric key and initialization vector, which are kept as base64 strings in
 * SysConfig entries. GetKey and GetIV each read their entry once through the given EntityManager,
 * decode it and keep the bytes in static fields for later calls. The other methods create new key
 * material, write, read or delete the two named entries, decode them to bytes, and compare keys
 * byte by byte.
 */
namespace DomainModel.Security {
    using System;
    using System.Linq;
    using System.Security.Cryptography;

    using DomainModel;
    using DomainModel.Resources;

    using IdeaBlade.EntityModel;
    using DordaDor.Core;
    using DordaDor.SkillCon;
    using DordaDor.Core.ErrorHandling;

    public static class EncryptionKeysHolder {
        private static byte[] m_Key;
        private static byte[] m_IV;

        // Make sure the keys are set first time when program running, or the code will not work.
        public static byte[] GetKey(EntityManager manager) {
            // An empty array means the key is not loaded yet; after the first call the stored
            // bytes are returned and the manager argument is ignored.
            if (m_Key.Length == 0) {
                var key = SysConfig.GetParamCryptoKey(manager);
                m_Key = Convert.FromBase64String(key);
            }
            return m_Key;
        }

        public static byte[] GetIV(EntityManager manager) {
            if(m_IV.Length == 0) {
                var iv = SysConfig.GetParamCryptoInitVector(manager);
                m_IV = Convert.FromBase64String(iv);
            }
            return m_IV;
        }
        
        /// <summary>
        /// Starting with empty arrays instead of null lets the Length checks in GetKey and GetIV
        /// run without a null check.
        /// </summary>
        static EncryptionKeysHolder() {
            m_Key = new byte[0];
            m_IV = new byte[0];
        }

        /// <summary>
        /// Generates a key and initialization vector to be used for encryption/decryption.
        /// Returns base64 encoded copies of the key and iv.
        /// </summary>
        /// <param name="key">Base64 encoded encryption key</param>
        /// <param name="iv">Base64 encoded initialization vector</param>
        public static void GenerateNewCryptoKeys(out string key, out string iv) {
            // A new RijndaelManaged instance creates a random key and IV; with its default sizes
            // these are 32 and 16 bytes, which encode to 44 and 24 base64 characters.
            RijndaelManaged r = new RijndaelManaged();
            byte[] theKey = r.Key;
            byte[] theIV = r.IV;

            key = Convert.ToBase64String(theKey);
            iv = Convert.ToBase64String(theIV);
        }

        public static void AddCryptoKeysToDB(EntityManager em, string keyConfigName, string key, string ivConfigName, string iv) {
            // Only an active entry with this exact name is reused. If there is none, a new
            // system-only string entry is created; otherwise the existing entry is overwritten and
            // set to string type and system-only.
            var keyConfig = em.GetQuery<SysConfig>().Where(s => s.Status == (int)SysConfig.EntityStatus.Active && s.Name.Equals(keyConfigName)).FirstOrDefault();
            if (null == keyConfig) {
                keyConfig = SysConfig.Create(em, keyConfigName, key, SysConfig.ConfigDataType.String, true);
            }
            else {
                keyConfig.Value = key;
                keyConfig.DataType = (int)SysConfig.ConfigDataType.String;
                keyConfig.SystemUseOnly = true;
            }
            var ivConfig = em.GetQuery<SysConfig>().Where(s => s.Status == (int)SysConfig.EntityStatus.Active && s.Name.Equals(ivConfigName)).FirstOrDefault();
            if (null == ivConfig) {
                ivConfig = SysConfig.Create(em, ivConfigName, iv, SysConfig.ConfigDataType.String, true);
            } else {
                ivConfig.Value = iv;
                ivConfig.DataType = (int)SysConfig.ConfigDataType.String;
                ivConfig.SystemUseOnly = true;
            }
        }

        public static void GetCryptoKeysFromDB(EntityManager em, string keyConfigName, out string key, string ivConfigName, out string iv) {
            // A name with no active entry leaves its output at string.Empty; the two lookups are
            // independent, so one output can be filled while the other is not.
            key = string.Empty;
            iv = string.Empty;
            var keyConfig = em.GetQuery<SysConfig>().Where(s => s.Status == (int)SysConfig.EntityStatus.Active && s.Name.Equals(keyConfigName)).FirstOrDefault();
            if (null != keyConfig) {
                key = keyConfig.Value;
            }
            var ivConfig = em.GetQuery<SysConfig>().Where(s => s.Status == (int)SysConfig.EntityStatus.Active && s.Name.Equals(ivConfigName)).FirstOrDefault();
            if (null != ivConfig) {
                iv = ivConfig.Value;
            }
        }

        public static void DeleteCryptoKeysFromDB(EntityManager em, string keyConfigName, string ivConfigName) {
            // Unlike the add and read methods, this lookup ignores Status, so an inactive entry
            // with the name also matches; only the first match for each name is deleted.
            var keyConfig = em.GetQuery<SysConfig>().Where(s => s.Name.Equals(keyConfigName)).FirstOrDefault();
            if (null != keyConfig)
            {
                keyConfig.EntityAspect.Delete();
            }
            var ivConfig = em.GetQuery<SysConfig>().Where(s => s.Name.Equals(ivConfigName)).FirstOrDefault();
            if (null != ivConfig)
            {
                ivConfig.EntityAspect.Delete();
            }
        }

        /// <summary>
        /// Decodes the base64 key and IV into rawKey and rawIv.
        /// </summary>
        public static void GetCryptoKeysAsBytes(string key, string iv, out byte[] rawKey, out byte[] rawIv) {
            rawKey = Convert.FromBase64String(key);
            rawIv = Convert.FromBase64String(iv);
        }

        public static bool KeysAreEqual(string key1, string key2) {
            // Both strings are decoded first, so the comparison is on the raw bytes, and malformed
            // base64 in either one throws a FormatException.
            var bytes1 = Convert.FromBase64String(key1);
            var bytes2 = Convert.FromBase64String(key2);
            return (KeysAreEqual(bytes1, bytes2));
        }

        public static bool KeysAreEqual(byte[] key1, byte[] key2) {
            return (Utils.CompareByteArrays(key1, key2));
        }
    }
}
