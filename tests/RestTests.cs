/*
 * Starts the REST host on a free local port and posts two JSON logins to it. It checks the exact
 * JSON reply for a correct and a wrong password, and the reply's content type.
 */
using GeneXus.Programs;
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Web;
using Xunit;

public class RestTests
{
   [Fact]
   public void LoginsArePostedAsJson( )
   {
      TestDatabase.Ensure();
      // Binding port 0 lets the operating system choose a free port. The listener is stopped right
      // away so the host can take that port.
      TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      String address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/rest/prcloginsd";
      listener.Stop();
      WebServiceHost host = GxRestHost.Start(address);
      try
      {
         WebClient client = new WebClient();
         client.Headers[HttpRequestHeader.ContentType] = "application/json";
         // The request names each input parameter. The reply is one object holding the out values
         // in parameter order, with an empty message list for a valid login.
         Assert.Equal("{\"SDTInfoCorredores\":{\"CorredorId\":7},\"Aceptacion\":true,\"SecUserId\":2,\"SecUserPadre\":0,\"Messages\":[]}",
            client.UploadString(address + "/", "{\"SecUserName\":\"ana\",\"SecUserPassword\":\"secreto\"}"));
         Assert.Equal("application/json", client.ResponseHeaders[HttpResponseHeader.ContentType]);
         client.Headers[HttpRequestHeader.ContentType] = "application/json";
         // A refused login still returns a broker object, with id 0, plus a single type-1 message.
         Assert.Equal("{\"SDTInfoCorredores\":{\"CorredorId\":0},\"Aceptacion\":false,\"SecUserId\":0,\"SecUserPadre\":0,\"Messages\":[{\"Type\":1,\"Description\":\"Usuario o password incorrecto\"}]}",
            client.UploadString(address + "/", "{\"SecUserName\":\"ana\",\"SecUserPassword\":\"otra\"}"));
      }
      finally
      {
         // Closed in finally, so the port is released even when an assertion fails.
         host.Close();
      }
   }
}
