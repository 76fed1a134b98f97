/*
 * SOAP 1.1 client for the registry service. Each public method sends a wrapped document/literal
 * request through SoapHttpClientProtocol.Invoke, naming the operation and passing the arguments in
 * parameter order. It then casts the first element of the returned array to the method's result
 * type. WebServiceAdapter sets Url and Proxy before each call and turns SOAP faults and
 * WebExceptions into its own exceptions.
 */
using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace WebService
{
    /// <summary>
    /// SOAP-проксі веб-служби ЄДР EdrRkService.asmx (SOAP 1.1, document/literal)
    /// </summary>
    [WebServiceBinding(Name = "EdrRkServiceSoap", Namespace = ServiceNamespace)]
    internal class EdrRkService : SoapHttpClientProtocol
    {
        /// <summary>
        /// The request and response element namespaces, and each SOAP action prefix, come from this
        /// value, and Reciept's XmlType uses it too, so changing it changes the messages on both
        /// sides.
        /// </summary>
        internal const string ServiceNamespace = "http://tempuri.org/";

        [SoapDocumentMethod(ServiceNamespace + "CheckAccost", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Reciept CheckAccost(string code, [XmlElement(DataType = "base64Binary")] byte[] data)
        {
            // Invoke puts the return value first in its result array, so element 0 is the receipt;
            // data goes on the wire as base64 text.
            return (Reciept)Invoke("CheckAccost", new object[] { code, data })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "ProcessAccost", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Reciept ProcessAccost(string code, [XmlElement(DataType = "base64Binary")] byte[] data)
        {
            return (Reciept)Invoke("ProcessAccost", new object[] { code, data })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "ProcessRequest", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Reciept ProcessRequest(string code, string accountId)
        {
            return (Reciept)Invoke("ProcessRequest", new object[] { code, accountId })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "GetActivityKindsCashId", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int GetActivityKindsCashId()
        {
            // The cast unboxes the result, so a response that does not deserialize to an int
            // throws InvalidCastException here.
            return (int)Invoke("GetActivityKindsCashId", new object[0])[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "GetActivityKinds", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetActivityKinds()
        {
            return (DataSet)Invoke("GetActivityKinds", new object[0])[0];
        }
    }
}
