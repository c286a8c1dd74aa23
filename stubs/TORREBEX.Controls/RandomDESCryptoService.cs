// Stand-in for the maker's password transport (TORREBEX.Controls and TORREBEX.WPF.Controls),
// which can't be had. The secure boxes hand out what was typed DES-encrypted (Base64) under a key
// and IV made at random when the process first uses them; Decode gives the typed text back.
using System;
using System.Security.Cryptography;
using System.Text;

#if WPF
namespace TORREBEX.WPF.Controls
#else
namespace TORREBEX.Controls
#endif
{
    public static class RandomDESCryptoService
    {
        private static readonly byte[] Key;
        private static readonly byte[] IV;

        static RandomDESCryptoService()
        {
            using (var des = DES.Create())
            {
                Key = des.Key;
                IV = des.IV;
            }
        }

        internal static string Encode(string text)
        {
            using (var des = DES.Create())
            using (var encryptor = des.CreateEncryptor(Key, IV))
            {
                byte[] plain = Encoding.UTF8.GetBytes(text ?? string.Empty);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>Gives back the text that a secure box encrypted; null or "" gives "".</summary>
        public static string Decode(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText)) return string.Empty;
            using (var des = DES.Create())
            using (var decryptor = des.CreateDecryptor(Key, IV))
            {
                byte[] cipher = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
