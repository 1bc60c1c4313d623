using System;
using System.Security.Cryptography;
using System.Text;

namespace RalbeTec.Security.Authentication
{
    /// <summary>
    /// The one-way form in which staff passwords are stored.
    /// </summary>
    public static class Password
    {
        /// <summary>
        /// The stored form of a password: the lower-case hex SHA-256 of its UTF-8 bytes.
        /// </summary>
        public static string Encrypt(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty));
                return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
            }
        }
    }
}
