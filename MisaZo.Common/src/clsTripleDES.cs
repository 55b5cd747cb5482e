/*
 * Encrypts and decrypts strings with Triple DES in CBC mode with PKCS7 padding, under a single key
 * and IV held in static fields, so text encrypted by any instance decrypts with any other. Plain
 * text is taken as UTF-8 bytes, and ciphertext travels as Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace MisaZo.Common
{
    /// <summary>
    /// 3DES加密解密(固定密钥)，密文为Base64
    /// </summary>
    public class clsTripleDES
    {
        /// <summary>
        /// Triple DES needs a 16- or 24-byte key and an 8-byte IV (its block size). A value of any
        /// other length makes the setters below throw.
        /// </summary>
        private static readonly byte[] key = Encoding.ASCII.GetBytes("MisaZo@Shop#3DES$Key2009");
        private static readonly byte[] iv = Encoding.ASCII.GetBytes("MisaZoIV");

        /// <summary>
        /// A new provider and transform are built on every call, so instances keep no state between
        /// calls.
        /// </summary>
        private ICryptoTransform CreateTransform(bool encrypt)
        {
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            des.Key = key;
            des.IV = iv;
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            return encrypt ? des.CreateEncryptor() : des.CreateDecryptor();
        }

        public string Encrypt(string plainText)
        {
            // Null and empty both give an empty string, so empty text never becomes a ciphertext.
            if (string.IsNullOrEmpty(plainText)) return string.Empty;
            byte[] input = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(CreateTransform(true).TransformFinalBlock(input, 0, input.Length));
        }

        public string Decrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText)) return string.Empty;
            // Text that is not valid Base64 throws FormatException here. Bytes not produced under
            // this key and IV usually fail the PKCS7 padding check in TransformFinalBlock and
            // throw.
            byte[] input = Convert.FromBase64String(cipherText);
            return Encoding.UTF8.GetString(CreateTransform(false).TransformFinalBlock(input, 0, input.Length));
        }
    }
}
