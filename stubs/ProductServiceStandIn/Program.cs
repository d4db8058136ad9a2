// Stand-in for the product (licence) server that the program asks through
// ProductServiceReference.ProductServiceClient. It is NOT that server: a small SOAP 1.1 listener
// on 127.0.0.1 that answers the operations of IProductService the way a licence server answers a
// copy it does not know: it always refuses. ActivateProduct and IsUpdateAvailable answer
// "unauthorized", IsConfirmCodeAvailable false, GetSubscriptionDate an empty string.
//
//   dotnet ProductServiceStandIn.dll <port>
//
// The program's App.config points its client endpoint at http://127.0.0.1:14380/ProductService.svc.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace ProductServiceStandIn
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("ready");

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string action = (context.Request.Headers["SOAPAction"] ?? string.Empty).Trim('"');
                string operation = action.Substring(action.LastIndexOf('/') + 1);
                string result = Answer(operation);

                string body = result == null
                    ? "<s:Fault><faultcode>s:Client</faultcode><faultstring>Unknown operation " + operation + "</faultstring></s:Fault>"
                    : "<" + operation + "Response xmlns=\"http://tempuri.org/\"><" + operation + "Result>" + result + "</" + operation + "Result></" + operation + "Response>";
                byte[] bytes = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + body + "</s:Body></s:Envelope>");

                context.Response.StatusCode = result == null ? 500 : 200;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static string Answer(string operation)
        {
            switch (operation)
            {
                case "ActivateProduct":
                case "IsUpdateAvailable":
                    return "unauthorized";
                case "IsConfirmCodeAvailable":
                    return "false";
                case "GetSubscriptionDate":
                    return string.Empty;
                default:
                    return null;
            }
        }
    }
}
