// Stand-in for Furion's JWT and MD5 helpers (Furion is not served by NuGet here).
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;

namespace Furion.DataEncryption
{
    /// <summary>HS256 tokens; key, issuer, audience and lifetime (minutes) from the JWTSettings section.</summary>
    public static class JWTEncryption
    {
        private static readonly string[] RegisteredClaims = ["exp", "nbf", "iat", "iss", "aud"];

        private static IConfiguration Configuration => App.RootServices.GetRequiredService<IConfiguration>();

        public static TokenValidationParameters GetValidationParameters(IConfiguration configuration)
        {
            var settings = configuration.GetSection("JWTSettings");
            return new TokenValidationParameters
            {
                ValidIssuer = settings["ValidIssuer"],
                ValidAudience = settings["ValidAudience"],
                IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(settings["IssuerSigningKey"])),
                ClockSkew = TimeSpan.Zero
            };
        }

        public static string Encrypt(IDictionary<string, object> payload) => Encrypt(payload, Configuration.GetSection("JWTSettings").GetValue("ExpiredTime", 20));

        public static string Encrypt(IDictionary<string, object> payload, int expiredMinutes)
        {
            var parameters = GetValidationParameters(Configuration);
            var descriptor = new SecurityTokenDescriptor
            {
                Claims = payload,
                Issuer = parameters.ValidIssuer,
                Audience = parameters.ValidAudience,
                Expires = DateTime.UtcNow.AddMinutes(expiredMinutes),
                SigningCredentials = new SigningCredentials(parameters.IssuerSigningKey, SecurityAlgorithms.HmacSha256)
            };
            return new JwtSecurityTokenHandler().CreateEncodedJwt(descriptor);
        }

        /// <summary>A token with the access token's claims and a lifetime of the given minutes.</summary>
        public static string GenerateRefreshToken(string accessToken, int expiredMinutes)
        {
            var claims = ReadJwtToken(accessToken).Claims.Where(e => !RegisteredClaims.Contains(e.Type))
                .ToDictionary(e => e.Type, e => (object)e.Value);
            return Encrypt(claims, expiredMinutes);
        }

        public static (bool IsValid, ClaimsPrincipal Principal) Validate(string token)
        {
            try
            {
                var principal = new JwtSecurityTokenHandler()
                    .ValidateToken(token, GetValidationParameters(Configuration), out _);
                return (true, principal);
            }
            catch (Exception)
            {
                return (false, null);
            }
        }

        public static JwtSecurityToken ReadJwtToken(string token) => new JwtSecurityTokenHandler().ReadJwtToken(token);
    }

    public static class MD5Encryption
    {
        /// <summary>MD5 hex of the UTF-8 text; is16 keeps the middle 16 characters.</summary>
        public static string Encrypt(string text, bool uppercase = false, bool is16 = false)
        {
            var hex = Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text)));
            if (is16) hex = hex.Substring(8, 16);
            return uppercase ? hex.ToUpperInvariant() : hex;
        }
    }
}
