// Stand-in for the part of Mono's WCF JSON formatter that fails on this operation (wrapped request parameters, out parameters):
// reads the wrapped JSON request's parameters by name and writes the out parameters as one JSON object named by parameter.
using System;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using System.Xml;
namespace GeneXus.Utils {
   public class GxJsonBehavior : WebHttpBehavior
   {
      protected override IDispatchMessageFormatter GetRequestDispatchFormatter( OperationDescription operation , ServiceEndpoint endpoint )
      {
         return new GxJsonFormatter(operation);
      }

      protected override IDispatchMessageFormatter GetReplyDispatchFormatter( OperationDescription operation , ServiceEndpoint endpoint )
      {
         return new GxJsonFormatter(operation);
      }
   }

   public class GxJsonFormatter : IDispatchMessageFormatter
   {
      OperationDescription operation ;

      public GxJsonFormatter( OperationDescription operation )
      {
         this.operation = operation;
      }

      public void DeserializeRequest( Message message , Object[] parameters )
      {
         MessagePartDescriptionCollection parts = operation.Messages[0].Body.Parts;
         XmlDictionaryReader reader = message.GetReaderAtBodyContents();
         reader.ReadStartElement("root");
         while ( reader.IsStartElement() )
         {
            MessagePartDescription part = parts.FirstOrDefault(p => p.Name == reader.LocalName);
            if ( part == null )
            {
               reader.Skip();
            }
            else
            {
               parameters[parts.IndexOf(part)] = new DataContractJsonSerializer(part.Type, part.Name).ReadObject(reader);
            }
         }
      }

      public Message SerializeReply( MessageVersion messageVersion , Object[] parameters , Object result )
      {
         Message reply = Message.CreateMessage(messageVersion, null, new GxJsonBody(operation.Messages[1].Body.Parts, parameters));
         reply.Properties.Add(WebBodyFormatMessageProperty.Name, new WebBodyFormatMessageProperty(WebContentFormat.Json));
         OutgoingWebResponseContext response = WebOperationContext.Current.OutgoingResponse;
         HttpResponseMessageProperty http = new HttpResponseMessageProperty();
         http.StatusCode = response.StatusCode == 0 ? HttpStatusCode.OK : response.StatusCode;
         http.StatusDescription = response.StatusDescription ?? http.StatusCode.ToString();
         http.Headers[HttpResponseHeader.ContentType] = "application/json";
         reply.Properties.Add(HttpResponseMessageProperty.Name, http);
         return reply ;
      }
   }

   public class GxJsonBody : BodyWriter
   {
      MessagePartDescriptionCollection parts ;
      Object[] values ;

      public GxJsonBody( MessagePartDescriptionCollection parts , Object[] values ) : base(true)
      {
         this.parts = parts;
         this.values = values;
      }

      protected override void OnWriteBodyContents( XmlDictionaryWriter writer )
      {
         writer.WriteStartElement("root");
         writer.WriteAttributeString("type", "object");
         for ( int i = 0 ; i < parts.Count ; i++ )
         {
            new DataContractJsonSerializer(parts[i].Type, parts[i].Name).WriteObject(writer, values[i]);
         }
         writer.WriteEndElement();
      }
   }

}
