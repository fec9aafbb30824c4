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
