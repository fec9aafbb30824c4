/*
 * Issues and checks JWTs signed with HMAC-SHA256 using one shared symmetric key, which is decoded
 * from Base64 on every call. GenerateToken turns name/value pairs into claims and signs a token
 * that expires after the given number of minutes. GetPrincipal checks a token string against the
 * same key and returns its claims principal, or null when the token cannot be read or fails
 * validation.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using Microsoft.IdentityModel.Tokens;

namespace Jury.Web.App_Start
{
    internal static class TokenGenerator
    {
        private const string _secret = "REPLACEWITHYOURBASE64SECRETKEYREPLACEWITHYOURBASE64SECRETKEYAAAA";

        /// <summary>
        /// Each JwtParameter becomes one claim, in order, and duplicate names are kept. Expiry
        /// counts from the current UTC time, so expireMinutes 30 gives a token valid for thirty
        /// minutes.
        /// </summary>
        public static string GenerateToken(int expireMinutes, params JwtParameter[] parameters)
        {
            var symmetricKey = Convert.FromBase64String(_secret);
            var tokenHandler = new JwtSecurityTokenHandler();
            var now = DateTime.UtcNow;
            var claims = new List<Claim>();

            foreach (var param in parameters)
            {
                claims.Add(new Claim(param.Name, param.Value));
            }

            var tokenDescriptor = new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity(claims),
                Expires = now.AddMinutes(Convert.ToInt32(expireMinutes)),
                SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(symmetricKey), SecurityAlgorithms.HmacSha256Signature)
            };

            var stoken = tokenHandler.CreateToken(tokenDescriptor);
            var token = tokenHandler.WriteToken(stoken);

            return token;
        }

        public static ClaimsPrincipal GetPrincipal(string token)
        {
            try
            {
                var tokenHandler = new JwtSecurityTokenHandler();
                var jwtToken = tokenHandler.ReadToken(token) as JwtSecurityToken;

                if (jwtToken == null)
                {
                    return null;
                }

                var symmetricKey = Convert.FromBase64String(_secret);

                // Issuer and audience are not checked because GenerateToken sets neither. The
                // signature must match the shared key, and an expiry claim must be present.
                var validationParameters = new TokenValidationParameters
                {
                    RequireExpirationTime = true,
                    ValidateIssuer = false,
                    ValidateAudience = false,
                    IssuerSigningKey = new SymmetricSecurityKey(symmetricKey)
                };

                SecurityToken securityToken;
                var principal = tokenHandler.ValidateToken(token, validationParameters, out securityToken);

                return principal;
            }
            catch (Exception)
            {
                // Any failure while reading or validating ends here as null rather than an
                // exception. This includes a malformed string, a wrong signature or an expired
                // token.
                return null;
            }
        }
    }

    internal class JwtParameter
    {
        public JwtParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public string Value { get; set; }
    }
}
