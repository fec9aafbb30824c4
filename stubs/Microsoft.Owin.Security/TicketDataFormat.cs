// Stand-in for Microsoft.Owin.Security's ISecureDataFormat/TicketDataFormat: turns a ticket into a
// tamper-proof, encrypted text (the access and refresh tokens) and back again.
// The ticket is written with a BinaryWriter, encrypted with AES-CBC and signed with HMAC-SHA256, then
// base64url-encoded. The keys are made at random once per application domain, so tokens stay valid
// while the host runs and no longer after a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Security.Cryptography;

namespace Microsoft.Owin.Security
{
    public interface ISecureDataFormat<TData>
    {
        string Protect(TData data);
        TData Unprotect(string protectedText);
    }

    public class TicketDataFormat : ISecureDataFormat<AuthenticationTicket>
    {
        private const int FormatVersion = 1;

        /// <summary>
        /// Katana protects tickets with the application's data protection provider rather than with
        /// keys held in memory, and it writes them in its own serializer's layout, so its tokens
        /// and this stub's cannot be read by each other.
        /// </summary>
        private static readonly Lazy<byte[]> Keys = new Lazy<byte[]>(() =>
        {
            var keys = new byte[64];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(keys);
            }
            return keys;
        });

        /// <summary>The format shared by the authorization server and bearer authentication of this domain.</summary>
        public static readonly TicketDataFormat Default = new TicketDataFormat();

        public string Protect(AuthenticationTicket ticket)
        {
            byte[] plain;
            using (var buffer = new MemoryStream())
            using (var writer = new BinaryWriter(buffer))
            {
                Write(writer, ticket);
                writer.Flush();
                plain = buffer.ToArray();
            }

            using (var aes = Aes.Create())
            {
                aes.Key = Keys.Value.Take(32).ToArray();
                aes.GenerateIV();
                byte[] cipher;
                using (var encryptor = aes.CreateEncryptor())
                {
                    cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                }
                var body = aes.IV.Concat(cipher).ToArray();
                return Base64UrlEncode(body.Concat(Sign(body)).ToArray());
            }
        }

        /// <summary>Null when the text is not a ticket this domain protected.</summary>
        public AuthenticationTicket Unprotect(string protectedText)
        {
            try
            {
                // A null text throws here, and exceptions other than the three caught below pass
                // out, whereas Katana's Unprotect returns null for any failure.
                var data = Base64UrlDecode(protectedText);
                if (data.Length < 16 + 32)
                {
                    return null;
                }
                var body = data.Take(data.Length - 32).ToArray();
                var signature = data.Skip(data.Length - 32).ToArray();
                var expected = Sign(body);
                var difference = 0;
                for (var i = 0; i < expected.Length; i++)
                {
                    difference |= expected[i] ^ signature[i];
                }
                if (difference != 0)
                {
                    return null;
                }

                using (var aes = Aes.Create())
                {
                    aes.Key = Keys.Value.Take(32).ToArray();
                    aes.IV = body.Take(16).ToArray();
                    byte[] plain;
                    using (var decryptor = aes.CreateDecryptor())
                    {
                        plain = decryptor.TransformFinalBlock(body, 16, body.Length - 16);
                    }
                    using (var reader = new BinaryReader(new MemoryStream(plain)))
                    {
                        return Read(reader);
                    }
                }
            }
            catch (FormatException)
            {
                return null;
            }
            catch (CryptographicException)
            {
                return null;
            }
            catch (EndOfStreamException)
            {
                return null;
            }
        }

        private static byte[] Sign(byte[] body)
        {
            using (var hmac = new HMACSHA256(Keys.Value.Skip(32).ToArray()))
            {
                return hmac.ComputeHash(body);
            }
        }

        private static void Write(BinaryWriter writer, AuthenticationTicket ticket)
        {
            var identity = ticket.Identity;
            writer.Write(FormatVersion);
            writer.Write(identity.AuthenticationType ?? "");
            writer.Write(identity.NameClaimType ?? "");
            writer.Write(identity.RoleClaimType ?? "");
            var claims = identity.Claims.ToList();
            writer.Write(claims.Count);
            foreach (var claim in claims)
            {
                writer.Write(claim.Type);
                writer.Write(claim.Value);
                writer.Write(claim.ValueType ?? "");
                writer.Write(claim.Issuer ?? "");
                writer.Write(claim.OriginalIssuer ?? "");
            }
            var properties = ticket.Properties.Dictionary;
            writer.Write(properties.Count);
            foreach (var pair in properties)
            {
                writer.Write(pair.Key);
                writer.Write(pair.Value ?? "");
            }
        }

        private static AuthenticationTicket Read(BinaryReader reader)
        {
            if (reader.ReadInt32() != FormatVersion)
            {
                return null;
            }
            var authenticationType = reader.ReadString();
            var nameClaimType = reader.ReadString();
            var roleClaimType = reader.ReadString();
            var claims = new List<Claim>();
            var count = reader.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                var type = reader.ReadString();
                var value = reader.ReadString();
                var valueType = reader.ReadString();
                var issuer = reader.ReadString();
                var originalIssuer = reader.ReadString();
                claims.Add(new Claim(type, value, valueType, issuer, originalIssuer));
            }
            var identity = new ClaimsIdentity(claims, authenticationType == "" ? null : authenticationType, nameClaimType, roleClaimType);
            var properties = new Dictionary<string, string>(StringComparer.Ordinal);
            count = reader.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                var key = reader.ReadString();
                properties[key] = reader.ReadString();
            }
            return new AuthenticationTicket(identity, new AuthenticationProperties(properties));
        }

        private static string Base64UrlEncode(byte[] data)
        {
            return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static byte[] Base64UrlDecode(string text)
        {
            var base64 = text.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(base64 + new string('=', (4 - base64.Length % 4) % 4));
        }
    }
}
