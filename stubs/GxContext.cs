// Stand-in for the runtime's context (namespace GeneXus.Application): its data stores, its web session and the program's folder.
using GeneXus.Data;
using System;
using System.Collections.Generic;
namespace GeneXus.Application {
   public interface IGxContext
   {
      short Gx_err { get; set; }
      Dictionary<String, IGxDataStore> DataStores { get; }
      IGxDataStore GetDataStore( String name ) ;
      void CloseConnections( ) ;
      void SetDefaultTheme( String name ) ;
      void SetSubmitInitialConfig( IGxContext context ) ;
      String GetPhysicalPath( ) ;
      Dictionary<String, Object> GetSession( ) ;
   }

   public class GxContext : IGxContext
   {
      String theme ;
      Dictionary<String, Object> session = new Dictionary<String, Object>() ;
      public short Gx_err { get; set; }
      public Dictionary<String, IGxDataStore> DataStores { get; private set; } = new Dictionary<String, IGxDataStore>() ;

      public IGxDataStore GetDataStore( String name )
      {
         IGxDataStore dataStore;
         DataStores.TryGetValue(name, out dataStore);
         return dataStore ;
      }

      public void CloseConnections( )
      {
         foreach ( IGxDataStore dataStore in DataStores.Values )
         {
            dataStore.Close();
         }
      }

      public void SetDefaultTheme( String name ) => theme = name;

      public void SetSubmitInitialConfig( IGxContext context ) => DataStores = new Dictionary<String, IGxDataStore>(context.DataStores);

      public String GetPhysicalPath( ) => AppDomain.CurrentDomain.BaseDirectory;

      public Dictionary<String, Object> GetSession( ) => session;
   }

}
