/*
 * Gates each incoming REST call on its Authorization header: CheckAccessCore builds a token
 * validator from a signing key, issuer name and realm, and passes it the header. When validation
 * fails, DenyAccess sets a 401 status with a WRAP challenge before the call is refused.
 */
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Web;
using TokenValidator;

namespace ProcessStringService
{
    public class ProcessStringAuthorizationManager : ServiceAuthorizationManager
    {
        ACSTokenValidator validator;

        protected override bool CheckAccessCore(OperationContext operationContext)
        {
            string authorizationToken = WebOperationContext.Current.IncomingRequest.Headers[HttpRequestHeader.Authorization];

            // A new validator is built on every call, so the field only ever holds the one for the
            // latest request.
            validator = new ACSTokenValidator("<TOKEN_SIGNING_KEY>",
                "StringReversalInc", //issuerName           
                "http://localhost/stringservice"); //realm

            if (!validator.ValidateAuthorizationHeader(authorizationToken))
            {
                DenyAccess();
                return false;
            }

            return true;
        }

        private static void DenyAccess()
        {
            // set the outgoing response status code to 401
            WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;

            // Add the WWW-Authenticate header to Outgoing response with a value of WRAP.
            WebOperationContext.Current.OutgoingResponse.Headers.Add("WWW-Authenticate", "WRAP");
        }
    }
}
