// Stand-in for the web server (IIS) that loads the REST service: opens a WebServiceHost for prcloginsd_services
// at the address in the config file's appSettings "Address", prints where it listens and runs until stopped.
using GeneXus.Utils;
using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading;
namespace GeneXus.Programs {
   public static class GxRestHost
   {
      public static WebServiceHost Start( String address )
      {
         WebServiceHost host = new WebServiceHost(typeof(prcloginsd_services), new Uri(address));
         host.AddServiceEndpoint(typeof(prcloginsd_services), new WebHttpBinding(), "").Behaviors.Add(new GxJsonBehavior());
         host.Open();
         return host ;
      }

      static void Main( )
      {
         String address = ConfigurationManager.AppSettings["Address"];
         Start(address);
         Console.WriteLine("Listening on " + address);
         Thread.Sleep(Timeout.Infinite);
      }
   }

}
