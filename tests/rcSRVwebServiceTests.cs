using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using RemoteCommand;
using Xunit;

public class rcSRVwebServiceTests
{
    [Fact]
    public async Task PerformSOAPOperationPostsMessageAndReturnsReply()
    {
        string endPoint = "http://127.0.0.1:48213/";
        using var listener = new HttpListener();
        listener.Prefixes.Add(endPoint);
        listener.Start();
        string method = null, action = null, body = null;
        // Serves on a background task because performSOAPOperation blocks until the reply arrives.
        var server = Task.Run(async () =>
        {
            var context = await listener.GetContextAsync();
            method = context.Request.HttpMethod;
            action = context.Request.Headers["SOAPAction"];
            body = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding).ReadToEnd();
            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes("<got>" + body + "</got>"));
            context.Response.Close();
        });
        // The é checks that the body survives the charset the request declares.
        string message = "<command>uptime é</command>";

        string reply = rcSRVwebService.performSOAPOperation(message, "Run", endPoint);

        // Awaiting rethrows server failures and makes the captured values visible before the
        // asserts.
        await server;
        Assert.Equal("POST", method);
        Assert.Equal("http://tempuri.org/Run", action);
        Assert.Equal(message, body);
        Assert.Equal("<got>" + message + "</got>", reply);
    }

    [Fact]
    public void GetElementMatchesFirstByQualifiedName()
    {
        string reply = "<r xmlns:a=\"urn:a\"><a:Result>first</a:Result><a:Result>second</a:Result></r>";
        Assert.Equal("first", rcSRVwebService.getElement(reply, "a:Result"));
        // Matching is on the prefixed name; an unqualified name yields the string false.
        Assert.Equal("false", rcSRVwebService.getElement(reply, "Result"));
    }

    [Fact]
    public void GetElementOfMalformedXmlIsEmpty()
    {
        Assert.Equal("", rcSRVwebService.getElement("<r><a>", "a"));
    }
}
