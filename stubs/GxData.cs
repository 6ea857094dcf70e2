// Stand-in for the runtime's data layer (namespaces GeneXus.Data, GeneXus.Data.NTier, GeneXus.Data.NTier.ADO):
// runs the procedures' cursors on SQLite through Mono.Data.Sqlite, with the data stores named in the config file.
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier.ADO;
using Mono.Data.Sqlite;
using System;
using System.Configuration;
using System.Data;
namespace GeneXus.Data {
   public interface IGxDataStore
   {
      IDbConnection Connection { get; }
      void Close( ) ;
   }

   public class GxDataStore : IGxDataStore
   {
      String connectionString ;
      IDbConnection connection ;

      public GxDataStore( String connectionString ) => this.connectionString = connectionString;

      public IDbConnection Connection
      {
         get {
            if ( connection == null )
            {
               connection = new SqliteConnection(connectionString);
               connection.Open();
            }
            return connection ;
         }
      }

      public void Close( )
      {
         connection?.Dispose();
         connection = null;
      }
   }

   public static class GxErrorMask
   {
      public const int GX_NOMASK = 0 ;
      public const int GX_MASKLOOPLOCK = 1 ;
   }
}

namespace GeneXus.Data.NTier.ADO {
   public interface IFieldGetter
   {
      String getVarchar( int id ) ;
      short getShort( int id ) ;
      bool wasNull( int id ) ;
   }

   public interface IFieldSetter
   {
      void SetParameter( int id , String value ) ;
      void SetParameter( int id , short value ) ;
   }
}

namespace GeneXus.Data.NTier {
   public enum GxCacheFrequency { OFF }

   public static class DataStoreUtil
   {
      public static void LoadDataStores( IGxContext context )
      {
         foreach ( ConnectionStringSettings settings in ConfigurationManager.ConnectionStrings )
         {
            context.DataStores[settings.Name] = new GxDataStore(settings.ConnectionString);
         }
      }
   }

   public class CursorDef
   {
      public String Stmt ;
      public Object[] Parameters ;

      public CursorDef( String name , String stmt , bool current , int errMask , bool hold , IDataStoreHelper parent ,
                        Object[] parameters , int blockSize , GxCacheFrequency cacheFrequency , bool hasNested , bool isForFirst )
      {
         Stmt = stmt;
         Parameters = parameters;
      }
   }

   public interface ICursor
   {
      int Status { get; }
      void execute( IDbConnection connection , IDataStoreHelper helper , int cursor , Object[] parms ) ;
      void readNext( IDataStoreHelper helper , int cursor , Object[] buffers ) ;
      void close( ) ;
   }

   public class Cursor : ICursor, IFieldGetter, IFieldSetter
   {
      CursorDef def ;
      IDbCommand command ;
      IDataReader reader ;
      public int Status { get; private set; }

      public Cursor( CursorDef def ) => this.def = def;

      public void execute( IDbConnection connection , IDataStoreHelper helper , int cursor , Object[] parms )
      {
         command = connection.CreateCommand();
         command.CommandText = def.Stmt;
         helper.setParameters(cursor, this, parms);
         reader = command.ExecuteReader();
      }

      public void readNext( IDataStoreHelper helper , int cursor , Object[] buffers )
      {
         Status = reader.Read() ? 0 : 101;
         if ( Status == 0 )
         {
            helper.getResults(cursor, this, buffers);
         }
      }

      public void close( )
      {
         reader.Dispose();
         command.Dispose();
      }

      void AddParameter( int id , Object value )
      {
         IDbDataParameter parameter = command.CreateParameter();
         parameter.ParameterName = (String)((Object[])def.Parameters[id - 1])[0];
         parameter.Value = value ?? DBNull.Value;
         command.Parameters.Add(parameter);
      }

      public void SetParameter( int id , String value ) => AddParameter(id, value);

      public void SetParameter( int id , short value ) => AddParameter(id, value);

      public String getVarchar( int id ) => wasNull(id) ? "" : reader.GetValue(id - 1).ToString();

      public short getShort( int id ) => wasNull(id) ? (short)0 : Convert.ToInt16(reader.GetValue(id - 1));

      public bool wasNull( int id ) => reader.IsDBNull(id - 1);
   }

   public class ForEachCursor : Cursor
   {
      public ForEachCursor( CursorDef def ) : base(def)
      {
      }
   }

   public interface IDataStoreHelper
   {
      ICursor[] getCursors( ) ;
      void getResults( int cursor , IFieldGetter rslt , Object[] buf ) ;
      void setParameters( int cursor , IFieldSetter stmt , Object[] parms ) ;
   }

   public class DataStoreHelperBase
   {
   }

   public interface IDataStoreProvider
   {
      void execute( int cursor , Object[] parms ) ;
      int getStatus( int cursor ) ;
      void readNext( int cursor ) ;
      void close( int cursor ) ;
   }

   public class DataStoreProvider : IDataStoreProvider
   {
      IGxDataStore dataStore ;
      IDataStoreHelper helper ;
      Object[][] buffers ;
      ICursor[] cursors ;

      public DataStoreProvider( IGxContext context , IDataStoreHelper helper , Object[][] buffers )
      {
         dataStore = context.GetDataStore("Default");
         this.helper = helper;
         this.buffers = buffers;
         cursors = helper.getCursors();
      }

      public void execute( int cursor , Object[] parms )
      {
         cursors[cursor].execute(dataStore.Connection, helper, cursor, parms);
         readNext(cursor);
      }

      public int getStatus( int cursor ) => cursors[cursor].Status;

      public void readNext( int cursor ) => cursors[cursor].readNext(helper, cursor, buffers[cursor]);

      public void close( int cursor ) => cursors[cursor].close();
   }
}
