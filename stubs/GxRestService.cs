// Stand-in for the runtime's REST service base class and its REST types (namespace GeneXus.Utils):
// each call gets a context with its data stores; an error reaches the caller as HTTP 500 with its message.
using GeneXus.Application;
using GeneXus.Data.NTier;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Serialization;
using System.ServiceModel.Web;
namespace GeneXus.Utils {
   public class GxRestService
   {
      protected IGxContext context ;
      protected bool RunAsMain = true ;

      public GxRestService( )
      {
         context = new GxContext();
         DataStoreUtil.LoadDataStores(context);
      }

      protected bool ProcessHeaders( String name ) => true;

      protected void WebException( Exception e )
      {
         OutgoingWebResponseContext response = WebOperationContext.Current.OutgoingResponse;
         response.StatusCode = HttpStatusCode.InternalServerError;
         response.StatusDescription = e.Message.Replace('\r', ' ').Replace('\n', ' ');
      }

      protected void Cleanup( ) => context.CloseConnections();
   }

   public class GxGenericCollection<T> : List<T>
   {
      public GxGenericCollection( )
      {
      }

      public GxGenericCollection( IEnumerable items )
      {
         foreach ( Object item in items )
         {
            Add((T)Activator.CreateInstance(typeof(T), item));
         }
      }
   }

   [DataContract(Name = "Message", Namespace = "")]
   public class SdtMessages_Message_RESTInterface
   {
      [DataMember(Order = 0)]
      public short Type ;
      [DataMember(Order = 1)]
      public String Description ;

      public SdtMessages_Message_RESTInterface( SdtMessages_Message sdt )
      {
         Type = sdt.gxTpr_Type;
         Description = sdt.gxTpr_Description;
      }
   }

}
