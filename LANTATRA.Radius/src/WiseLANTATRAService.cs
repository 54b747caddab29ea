/*
 * SOAP client for the eAuthentication web service: the constructor takes its endpoint from the
 * application settings, and each public method calls SoapHttpClientProtocol.Invoke with the
 * operation name and its arguments in order, then casts the first element of the returned array to
 * the method's result type. Every call is a blocking HTTP request using the document/literal,
 * wrapped style that the attributes declare.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace LANTATRA.Radius.WiseLANTATRAService
{
    /// <summary>
    /// SOAP client proxy of the eAuthentication web service; its default URL is a setting.
    /// </summary>
    [WebServiceBinding(Name = "ServiceSoap", Namespace = "http://tempuri.org/")]
    public class Service : SoapHttpClientProtocol
    {
        public Service()
        {
            // Callers can change Url after construction; the settings value is only the starting
            // endpoint.
            this.Url = global::LANTATRA.Radius.Properties.Settings.Default.WiseLANTATRARadiusConnectorServer_WiseLANTATRAService_Service;
        }

        /// <summary>
        /// The action URI and the request and response namespaces must match what the server
        /// expects, or the request is not matched to the operation.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/getServerTime", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string getServerTime()
        {
            // The operation takes no parameters, so the argument array is empty.
            object[] results = this.Invoke("getServerTime", new object[0]);
            // The server's time is returned exactly as sent; it is not parsed into a DateTime.
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/AuthenticateIdentity", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool AuthenticateIdentity(string siteId, string userName, string otp)
        {
            // The three values are sent in this order and are matched by name to the operation's
            // wrapped elements.
            object[] results = this.Invoke("AuthenticateIdentity", new object[] { siteId, userName, otp });
            // A true result means the server accepted this site, user and one-time password.
            return ((bool)(results[0]));
        }
    }
}
