/*
 * Exposes a web GET operation that returns the text taken from the request path with its
 * characters reversed.
 */
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace StringReversalLibrary
{
    [ServiceContract]
    public class ReverseStringTools
    {
        [OperationContract]
        [WebGet(UriTemplate = "reverse/{text}")]
        public string ReverseString(string text)
        {
            return new string(text.Reverse().ToArray());
        }
    }
}
