using System;
using System.Security.Cryptography;

namespace Jury.Infrastructure.CrossCutting.Utilities.Password
{
    /// <summary>
    /// Salted password hashes of the mobile users: "iterations:salt:hash", salt and hash in
    /// Base64, the hash being PBKDF2 (HMAC-SHA1) of the password.
    /// </summary>
    public static class PasswordHash
    {
        /// <summary>
        /// A new hash in the form ValidatePassword reads: a random 24-byte salt, 1000 iterations,
        /// a 24-byte hash.
        /// </summary>
        public static string CreateHash(string password)
        {
            byte[] salt = new byte[24];
            using (var random = new RNGCryptoServiceProvider())
            {
                random.GetBytes(salt);
            }
            const int iterations = 1000;
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations))
            {
                return iterations + ":" + Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(24));
            }
        }

        public static bool ValidatePassword(string password, string correctHash)
        {
            string[] parts = correctHash.Split(':');
            int iterations = int.Parse(parts[0]);
            byte[] salt = Convert.FromBase64String(parts[1]);
            byte[] hash = Convert.FromBase64String(parts[2]);

            byte[] testHash;
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations))
            {
                testHash = pbkdf2.GetBytes(hash.Length);
            }

            // Compares every byte whatever the first difference, so the time taken does not tell
            // how much of the hash matched.
            uint diff = (uint)hash.Length ^ (uint)testHash.Length;
            for (int i = 0; i < hash.Length && i < testHash.Length; i++)
            {
                diff |= (uint)(hash[i] ^ testHash[i]);
            }
            return diff == 0;
        }
    }
}
