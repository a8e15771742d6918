/*
 * Validates a WRAP authorization header: it recomputes the token's HMAC-SHA256 signature with the
 * configured key, compares it with the one in the token, and checks issuer, audience and expiry.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace TokenValidator
{
    public class ACSTokenValidator
    {
        string signingKey;
        string issuerName;
        string realm;

        public ACSTokenValidator(string signingKey, string issuerName, string realm)
        {
            this.signingKey = signingKey;
            this.issuerName = issuerName;
            this.realm = realm;
        }

        public bool ValidateAuthorizationHeader(string header)
        {
            // Group 2 is the token text before the signature field. A null or non-matching header
            // gives empty groups, so every check below fails.
            Match match = Regex.Match(header ?? "", "^WRAP access_token=\"((.+)&HMACSHA256=.+)\"$");
            NameValueCollection fields = HttpUtility.ParseQueryString(match.Groups[1].Value);
            string signature = Convert.ToBase64String(new HMACSHA256(Encoding.UTF8.GetBytes(signingKey)).ComputeHash(Encoding.UTF8.GetBytes(match.Groups[2].Value)));
            long expiresOn;

            // The XOR sum looks at every character pair instead of stopping at the first mismatch.
            // ExpiresOn is read as Unix seconds and must still lie in the future.
            return fields["HMACSHA256"]?.Length == signature.Length && signature.Zip(fields["HMACSHA256"], (a, b) => a ^ b).Sum() == 0 && fields["Issuer"] == issuerName && fields["Audience"] == realm
                && long.TryParse(fields["ExpiresOn"], out expiresOn) && expiresOn > DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
