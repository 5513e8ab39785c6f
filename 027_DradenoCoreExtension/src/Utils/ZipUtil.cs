/*
 * Secures an object for storage and reads it back. SerializeAndZipSecure writes the value as JSON,
 * encrypts its UTF-8 bytes with Crypt and stores them as the entry "data" of a password-protected
 * zip; UnzipAndDeserializeSecure walks the same path backwards. Both sides need the same json key,
 * salt and zip password, because Crypt derives the AES key from the key and salt. Either method
 * reports failure by returning false, with a default result, instead of throwing.
 */
namespace Dradeno.Core.Extension.Utils
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Security;
    using System.Security.Cryptography;
    using System.Text;

    using Dradeno.Cryptography.Extension.Security;

    using ICSharpCode.SharpZipLib.Zip;

    using Newtonsoft.Json;

    /// <summary>
    /// Secured data: the object as JSON, encrypted with AES under a key derived from the json key
    /// and salt, in a zip entry protected by the zip password.
    /// </summary>
    [DebuggerStepThrough]
    internal static class ZipUtil
    {
        /// <summary>
        /// The writer stores only this entry; the reader skips entries with any other name.
        /// </summary>
        private const string EntryName = "data";

        /// <summary>
        /// Changing this count changes the derived key, so data written before could no longer be
        /// decrypted.
        /// </summary>
        private const int KeyDerivationIterations = 10000;

        /// <summary>
        /// FALSE when a key is missing or the data cannot be opened or read as <typeparamref name="T"/>.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool UnzipAndDeserializeSecure<T>(byte[] data, out T result, SecureString jsonKey, SecureString zipPassword, SecureString jsonSalt, params JsonConverter[] converters)
        {
            result = default(T);
            // Empty data or any empty key returns before any zip or crypto work is done.
            if (data == null || data.Length == 0 || jsonKey.IsNullOrEmpty() || zipPassword.IsNullOrEmpty() || jsonSalt.IsNullOrEmpty())
                return false;

            try
            {
                byte[] encrypted = null;
                using (var zipStream = new ZipInputStream(new MemoryStream(data)) { Password = zipPassword.ToManagedString() })
                {
                    ZipEntry entry;
                    while ((entry = zipStream.GetNextEntry()) != null)
                    {
                        // If several entries share the name, the last one read wins, because
                        // encrypted is overwritten each time.
                        if (entry.Name != EntryName)
                            continue;
                        using (var entryData = new MemoryStream())
                        {
                            zipStream.CopyTo(entryData);
                            encrypted = entryData.ToArray();
                        }
                    }
                }

                // A zip without a "data" entry counts as unreadable.
                if (encrypted == null)
                    return false;

                // A wrong key or salt ends either in a padding error or in JSON that does not
                // parse, and both reach the catch below.
                var json = Encoding.UTF8.GetString(Crypt(encrypted, jsonKey, jsonSalt, false));
                result = JsonConvert.DeserializeObject<T>(json, converters);
                return true;
            }
            catch (Exception)
            {
                result = default(T);
                return false;
            }
        }

        /// <summary>
        /// FALSE when a key is missing or the object cannot be written.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool SerializeAndZipSecure<T>(T value, out byte[] result, SecureString jsonKey, SecureString zipPassword, SecureString jsonSalt)
        {
            result = null;
            if (jsonKey.IsNullOrEmpty() || zipPassword.IsNullOrEmpty() || jsonSalt.IsNullOrEmpty())
                return false;

            try
            {
                var encrypted = Crypt(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)), jsonKey, jsonSalt, true);
                using (var data = new MemoryStream())
                {
                    // IsStreamOwner false keeps the MemoryStream open when the zip stream is
                    // disposed.
                    using (var zipStream = new ZipOutputStream(data) { IsStreamOwner = false, Password = zipPassword.ToManagedString() })
                    {
                        zipStream.PutNextEntry(new ZipEntry(EntryName) { DateTime = DateTime.Now });
                        zipStream.Write(encrypted, 0, encrypted.Length);
                        zipStream.CloseEntry();
                    }

                    // This read comes after the zip stream has closed, so the bytes include the
                    // zip's closing records.
                    result = data.ToArray();
                }

                return true;
            }
            catch (Exception)
            {
                result = null;
                return false;
            }
        }

        /// <summary>
        /// AES-256 in CBC mode; the random IV goes in front of the encrypted bytes.
        /// </summary>
        [SecuritySafeCritical]
        private static byte[] Crypt(byte[] data, SecureString key, SecureString salt, bool encrypt)
        {
            // The same key and salt always give the same derived bytes, so decryption gets the key
            // that encryption used.
            using (var keyDerivation = new Rfc2898DeriveBytes(key.ToManagedString(), Encoding.UTF8.GetBytes(salt.ToManagedString()), KeyDerivationIterations))
            using (var aes = Aes.Create())
            {
                // A 32-byte key selects AES-256.
                aes.Key = keyDerivation.GetBytes(32);
                if (encrypt)
                {
                    // A fresh IV on every call means the same input encrypts differently each
                    // time.
                    aes.GenerateIV();
                    using (var encryptor = aes.CreateEncryptor())
                    using (var output = new MemoryStream())
                    {
                        // The IV is written in plain form ahead of the cipher text so that
                        // decryption can read it back.
                        output.Write(aes.IV, 0, aes.IV.Length);
                        // Disposing the CryptoStream writes the final padded block into output
                        // before ToArray reads it.
                        using (var cryptoStream = new CryptoStream(output, encryptor, CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(data, 0, data.Length);
                        }

                        return output.ToArray();
                    }
                }

                // With a 128-bit block the first 16 bytes are the IV. For example, 48 bytes of
                // input split into a 16-byte IV and 32 bytes of cipher text; input shorter than 16
                // bytes makes Array.Copy throw.
                var iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    return decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                }
            }
        }
    }
}
