/*
 * Encrypts and decrypts whole byte arrays with AES using one fixed key and IV, so files written by
 * EncryptDatatoFile are read back by DecryptFiletoData. Reading never throws for a missing or
 * undecryptable file; it reports false and leaves the output null.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Nova.Codec.KeyCodec
{
    /// <summary>
    /// 授权、黑名单、加密狗文件的加解密(AES)
    /// </summary>
    public class DataFileKeyCodec
    {
        /// <summary>
        /// CreateEncryptor and CreateDecryptor reject a key or IV length AES does not accept, and
        /// files written with one key and IV cannot be decrypted after either changes.
        /// </summary>
        private static readonly byte[] KEY = Encoding.ASCII.GetBytes("Nova.CabinetTool.DataFileKey.256");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("NovaCabinetLicIV");

        /// <summary>
        /// 加密数据并写入文件, 目录不存在时创建
        /// </summary>
        /// <param name="data"></param>
        /// <param name="path"></param>
        public static void EncryptDatatoFile(byte[] data, string path)
        {
            string folder = Path.GetDirectoryName(path);
            // A bare file name gives an empty folder, meaning the current directory, so no
            // directory is created for it.
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(KEY, IV))
            {
                // Aes.Create defaults to CBC with PKCS7 padding, so the file is the input rounded
                // up to the next multiple of 16 bytes: 20 bytes give 32, and exactly 32 give 48.
                File.WriteAllBytes(path, encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// 读取并解密文件, 文件不存在或解密失败时返回false
        /// </summary>
        /// <param name="path"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool DecryptFiletoData(string path, out byte[] data)
        {
            data = null;
            // Short-circuit: a missing file returns false without reading, and data stays null;
            // otherwise DecryptData fills data through ref.
            return File.Exists(path) && DecryptData(File.ReadAllBytes(path), ref data);
        }

        /// <summary>
        /// 解密数据, 失败时返回false
        /// </summary>
        /// <param name="src"></param>
        /// <param name="dst"></param>
        /// <returns></returns>
        public static bool DecryptData(byte[] src, ref byte[] dst)
        {
            try
            {
                using (Aes aes = Aes.Create())
                using (ICryptoTransform decryptor = aes.CreateDecryptor(KEY, IV))
                {
                    // A corrupt file or wrong key usually fails the padding check and throws, and
                    // a null src throws at src.Length; both land in the catch and give false. dst
                    // stays unassigned in that case because the assignment never completes.
                    dst = decryptor.TransformFinalBlock(src, 0, src.Length);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
