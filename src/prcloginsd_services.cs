/*
 * Exposes the login procedure as a JSON POST operation. It runs prcloginsd on the service's
 * context and converts the broker data and messages into their REST wrapper types.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using GeneXus.Utils;
namespace GeneXus.Programs {
/// <summary>
/// Multiple concurrency lets several calls run at once on one service instance.
/// </summary>
[System.ServiceModel.ServiceBehavior(ConcurrencyMode=System.ServiceModel.ConcurrencyMode.Multiple)]
[AspNetCompatibilityRequirements(RequirementsMode=AspNetCompatibilityRequirementsMode.Allowed)]
[System.ServiceModel.ServiceContract (Namespace = "GeneXus.Programs.prcloginsd_services")]
 public class prcloginsd_services : GxRestService
{
	/// <summary>
	/// The wrapped body style names each parameter as a member of the request and response JSON.
	/// </summary>
	[OperationContract]
	[WebInvoke ( Method =  "POST" , BodyStyle = WebMessageBodyStyle.Wrapped , ResponseFormat = WebMessageFormat.Json , UriTemplate = "/" )]

	public void execute( string SecUserName ,
                        string SecUserPassword ,
                        out SdtSDTInfoCorredores_RESTInterface SDTInfoCorredores ,
                        out bool Aceptacion ,
                        out short SecUserId ,
                        out short SecUserPadre ,
                        out GxGenericCollection<SdtMessages_Message_RESTInterface> Messages )
	{
      // Outputs get defaults first, so an early return or an exception still yields empty objects,
      // false and zeros.
      SDTInfoCorredores = new SdtSDTInfoCorredores_RESTInterface() ;
      Aceptacion = false ;
      SecUserId = 0 ;
      SecUserPadre = 0 ;
      Messages = new GxGenericCollection<SdtMessages_Message_RESTInterface>() ;
      try
      {
       
       // When header processing fails, the call returns with those defaults.
       if ( ! ProcessHeaders("prcloginsd") )
       {
          return  ;
       }
       // The worker shares the service context, and RunAsMain decides whether its cleanup closes
       // connections.
       prcloginsd worker = new GeneXus.Programs.prcloginsd(context) ;
       worker.IsMain = RunAsMain ;
		SdtSDTInfoCorredores secInfoCorredor;
		GeneXus.Utils.GXBaseCollection<GeneXus.Utils.SdtMessages_Message> secMessages;
		worker.execute(SecUserName, SecUserPassword, out  secInfoCorredor, out Aceptacion, out SecUserId, out SecUserPadre, out  secMessages);
				worker.cleanup();
      // Wraps the worker's results into the REST interface types that are serialized in the
      // response.
      SDTInfoCorredores = new SdtSDTInfoCorredores_RESTInterface(secInfoCorredor); 
      Messages = new GxGenericCollection<GeneXus.Utils.SdtMessages_Message_RESTInterface>(secMessages);

       }
       catch (Exception e)
       {
          // Turns any exception into the web error response; Cleanup in finally runs on every
          // path.
          WebException(e) ;
       }
       finally
       {
          /* Execute cleanup tasks (if available) */
          Cleanup() ;
       }
	}

}
}
