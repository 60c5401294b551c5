namespace SinhalaNotepad.Security
{
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Reads and writes the encrypted data files: AES, with the key and IV derived from the key
    /// string.
    /// </summary>
    public class clsSecurity
    {
        private static SymmetricAlgorithm CreateCipher(string key)
        {
            Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(key, Encoding.UTF8.GetBytes("clsSecurity"));
            Aes aes = Aes.Create();
            aes.Key = kdf.GetBytes(32);
            aes.IV = kdf.GetBytes(16);
            return aes;
        }

        /// <summary>
        /// Decrypts the whole file. A wrong key throws a CryptographicException.
        /// </summary>
        public TextReader DecryptFile(string path, string key)
        {
            using (SymmetricAlgorithm cipher = CreateCipher(key))
            using (FileStream fs = File.OpenRead(path))
            using (CryptoStream cs = new CryptoStream(fs, cipher.CreateDecryptor(), CryptoStreamMode.Read))
            using (StreamReader sr = new StreamReader(cs, Encoding.UTF8))
            {
                return new StringReader(sr.ReadToEnd());
            }
        }

        /// <summary>
        /// Encrypts the whole content of ms into path, whatever the stream's position.
        /// </summary>
        public void EncryptFile(MemoryStream ms, string path, string key)
        {
            byte[] data = ms.ToArray();
            using (SymmetricAlgorithm cipher = CreateCipher(key))
            using (FileStream fs = File.Create(path))
            using (CryptoStream cs = new CryptoStream(fs, cipher.CreateEncryptor(), CryptoStreamMode.Write))
            {
                cs.Write(data, 0, data.Length);
            }
        }
    }
}
