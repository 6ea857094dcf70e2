/*
 * Looks up the broker id tied to a user name and returns it in a new SdtSDTInfoCorredores. execute
 * stores the name and creates the result object. It then runs initialize, which builds the
 * data-store provider around a one-element result buffer, and executePrivate, which opens cursor 0
 * with the name, copies the first row's CorredorId into the result and closes the cursor.
 * prcinfocorredor__default supplies the SQL, binds the parameter and moves the column into the
 * shared buffer. When no row matches, the id stays 0.
 */
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using System;
using System.Data;
namespace GeneXus.Programs {
   public class prcinfocorredor : GXProcedure
   {
      short A1CorredorId ;
      String AV8SecUserName ;
      IDataStoreProvider pr_default ;
      short[] P005P2_A1CorredorId ;
      SdtSDTInfoCorredores AV9SDTInfoCorredores ;
      public prcinfocorredor( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// aP0_SecUserName is matched for equality against CorredorUsuario. The out value is the
      /// object created here, so it is not null even when nothing matches.
      /// </summary>
      public void execute( String aP0_SecUserName ,
                           out SdtSDTInfoCorredores aP1_SDTInfoCorredores )
      {
         this.AV8SecUserName = aP0_SecUserName;
         this.AV9SDTInfoCorredores = new SdtSDTInfoCorredores(context) ;
         // initialize has to run before executePrivate because it creates pr_default.
         initialize();
         executePrivate();
         aP1_SDTInfoCorredores=this.AV9SDTInfoCorredores;
      }

      void executePrivate( )
      {
         /* Using cursor P005P2 */
         pr_default.execute(0, new Object[] {AV8SecUserName});
         while ( (pr_default.getStatus(0) != 101) )
         {
            // The buffer is read with no readNext, so it holds the row fetched by execute. The
            // body runs at most once, and ORDER BY makes that row the smallest CorredorId, so a
            // user with brokers 7 and 9 gets 7.
            A1CorredorId = P005P2_A1CorredorId[0] ;
            AV9SDTInfoCorredores.gxTpr_Corredorid = A1CorredorId;
            /* Exiting from a For First loop. */
            if (true) break;
         }
         pr_default.close(0);
         cleanup();
      }

      public override void cleanup( )
      {
         // The constructor sets IsMain to false, so as a called procedure it leaves the context's
         // connections open for its caller.
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      public override void initialize( )
      {
         // The array is created before the provider and handed to it as cursor 0's buffer.
         // getResults therefore writes into the same array that executePrivate reads.
         P005P2_A1CorredorId = new short[1] ;
         pr_default = new DataStoreProvider(context, new prcinfocorredor__default(),
            new Object[][] {
                new Object[] {
               P005P2_A1CorredorId
               }
            }
         );
         context.Gx_err = 0;
      }

   }

   public class prcinfocorredor__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
       };
    }

    /// <summary>
    /// Static, so the definitions are built on the first getCursors call and reused by every later
    /// instance.
    /// </summary>
    private static CursorDef[] def;

    private void cursorDefinitions( )
    {
       if ( def == null )
       {
          Object[] prmP005P2;
          prmP005P2 = new Object[] {
          new Object[] {"@AV8SecUserName",SqlDbType.VarChar,100,0}
          } ;
          def= new CursorDef[] {
              new CursorDef("P005P2", "SELECT [CorredorId] FROM [Corredor] WHERE [CorredorUsuario] = @AV8SecUserName ORDER BY [CorredorId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP005P2,1, GxCacheFrequency.OFF ,false,true )
          };
       }
    }

    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             // Copies the only selected column into element 0 of the short[] made in initialize.
             // Any other cursor number leaves the buffer untouched.
             case 0 :
                ((short[]) buf[0])[0] = rslt.getShort(1);
                return;
       }
    }

    public void setParameters( int cursor ,
                               IFieldSetter stmt ,
                               Object[] parms )
    {
       switch ( cursor )
       {
             case 0 :
                // Binds parms[0], the user name passed by executePrivate, to the single
                // placeholder in the statement.
                stmt.SetParameter(1, (String)parms[0]);
                return;
       }
    }

 }

}
