// Stand-in for the remote command SOAP web service that rcSRVwebService calls. It runs no commands:
// each action is answered with the inner text of the request's XML as <ACTIONResult>; bad XML gets 500.
// Start: dotnet run stubs/SoapService.cs -- http://127.0.0.1:8080/
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

var listener = new HttpListener();
listener.Prefixes.Add(args[0]);
listener.Start();
while (true)
{
    var context = listener.GetContext();
    string action = context.Request.Headers["SOAPAction"]!.Substring("http://tempuri.org/".Length);
    var request = new XmlDocument();
    try
    {
        request.LoadXml(new StreamReader(context.Request.InputStream, context.Request.ContentEncoding).ReadToEnd());
    }
    catch (XmlException)
    {
        context.Response.StatusCode = 500;
        context.Response.Close();
        continue;
    }
    string result = SecurityElement.Escape(request.DocumentElement!.InnerText);
    context.Response.ContentType = "text/xml; charset=utf-8";
    context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(
        "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
        $"<{action}Response><{action}Result>{result}</{action}Result></{action}Response>" +
        "</soap:Body></soap:Envelope>"));
    context.Response.Close();
}
