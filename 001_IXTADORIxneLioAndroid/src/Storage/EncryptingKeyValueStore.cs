/*
 * Wraps another key-value store so that values are DES-encrypted before they reach it and
 * decrypted when they are read back. Set encodes the string as UTF-16, encrypts it under a fresh
 * random IV, puts the 8-byte IV in front of the ciphertext and stores the result as Base64; Get
 * reverses those steps. Null values go straight to the inner store, and Clear is passed through
 * unchanged.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using IXTADOR.IxneLio.Shared.Storage;

namespace IXTADOR.IxneLio.Android.Storage
{
    internal class EncryptingKeyValueStore : IKeyValueStore
    {
        private readonly IKeyValueStore innerStore;
        private readonly byte[] desKey;

        public EncryptingKeyValueStore(IKeyValueStore innerStore, byte[] desKey)
        {
            this.innerStore = innerStore;
            this.desKey = desKey;
            
            // This changes byte 3 of the array that was passed in, so the caller's array changes
            // too, and every Set and Get uses the altered key.
            this.desKey[3] = 0x4d;
        }

        public void Set(string key, string value)
        {
			if (value == null) 
			{
				this.innerStore.Set(key, null);
                return;
			}

            using (var des = new DESCryptoServiceProvider())
            {
                des.Key = this.desKey;
                // A new IV on each call means the same value stored twice produces different
                // stored text.
                des.GenerateIV();

                using (var encryptor = des.CreateEncryptor())
                {
                    var valueBytes = Encoding.Unicode.GetBytes(value);
                    var encryptedValue = encryptor.TransformFinalBlock(valueBytes, 0, valueBytes.Length);
                    // Layout is IV then ciphertext. For example, "abc" is 6 UTF-16 bytes, padded
                    // to one 8-byte block; with the 8-byte IV that makes 16 bytes, or 24 Base64
                    // characters.
                    var contentBytes = new byte[des.IV.Length + encryptedValue.Length];
                    des.IV.CopyTo(contentBytes, 0);
                    encryptedValue.CopyTo(contentBytes, des.IV.Length);
                    var content = Convert.ToBase64String(contentBytes);

                    this.innerStore.Set(key, content);
                }
            }
        }

        public string Get(string key)
        {
            var content = this.innerStore.Get(key);
            if (content == null)
            {
                return null;
            }

            byte[] contentBytes;
            try
            {
                contentBytes = Convert.FromBase64String(content);   
            }
            catch (FormatException)
            {
                return null;
            }

            // Data shorter than the 8-byte IV cannot be a valid entry. Bad Base64, short data and
            // failed decryption all return null rather than throwing.
            if (contentBytes.Length < 8)
            {
                return null;
            }

            var iv = new byte[8];
            Array.Copy(contentBytes, iv, 8);

            using (var des = new DESCryptoServiceProvider())
            {
                des.Key = this.desKey;
                des.IV = iv;

                using (var decryptor = des.CreateDecryptor())
                {
                    try
                    {
                        var decryptedValue = decryptor.TransformFinalBlock(contentBytes, 8, contentBytes.Length - 8);
                        return Encoding.Unicode.GetString(decryptedValue);
                    }
                    catch (CryptographicException)
                    {
                        return null;
                    }
                }
            }
        }

		public void Clear()
		{
			this.innerStore.Clear();
		}
    }
}
