using System;
using System.Net;
using System.IO;
using System.Xml;

namespace RemoteCommand
{
    public class rcSRVwebService
    {
        public static string performSOAPOperation(string message, string serviceName, string endPoint)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(endPoint);

            request.Headers.Add("SOAPAction", "http://tempuri.org/"+ serviceName);

            request.ContentType = "text/xml;charset=\"utf-16\"";
            request.Accept = "text/xml";
            request.Method = "POST";

            // Disposing the writer flushes and closes the request body, which must happen before
            // GetResponse.
            using (Stream stream = request.GetRequestStream())
            using (StreamWriter streamWriter = new StreamWriter(stream, System.Text.Encoding.Unicode))
            {
                streamWriter.Write(message);
            }

            var response = request.GetResponse();


            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        public static string getElement(string message, string campo)
        {

            
                // Stays empty when the message is not well-formed XML, so callers can tell a parse
                // failure from the "false" of a missing element.
                string r = "";

                try
                {
                    XmlDocument responseObject = new XmlDocument();
                    // Without a resolver, LoadXml does not fetch external DTDs or entities named
                    // in the message.
                    responseObject.XmlResolver = null;

                    responseObject.LoadXml(message);

                    // Matches by qualified name, so a prefixed tag such as "a:Result" is only
                    // found when campo includes the prefix.
                    XmlNodeList elements = responseObject.GetElementsByTagName(campo);
                    if (elements.Count > 0)
                    {
                        r = elements.Item(0).InnerText;
                    }
                    else
                    {
                        r = "false";
                    }

                }
                catch (Exception e)
                {

                    Console.WriteLine(e.Message);
                }
                return r; 
        }
    }
}
