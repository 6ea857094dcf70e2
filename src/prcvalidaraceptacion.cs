/*
 * Reports whether a row with the given user id exists in Aceptacion. execute sets the result to
 * false and builds the provider in initialize. executePrivate then opens cursor 0 with the id,
 * sets the result to true if a row comes back, closes the cursor and runs cleanup.
 * prcvalidaraceptacion__default holds the SQL and binds the id; the one-element buffer only
 * receives that same id back from the row. With the test data, ids 1, 2 and 4 give true and 3
 * gives false.
 */
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using System;
using System.Data;
namespace GeneXus.Programs {
   public class prcvalidaraceptacion : GXProcedure
   {
      short A141SecUserId ;
      short AV8SecUserId ;
      bool AV9Aceptacion ;
      IDataStoreProvider pr_default ;
      short[] P005Q2_A141SecUserId ;
      public prcvalidaraceptacion( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( short aP0_SecUserId ,
                           out bool aP1_Aceptacion )
      {
         this.AV8SecUserId = aP0_SecUserId;
         // Reset on every call, so a run with no matching row reports false rather than the result
         // of an earlier run on the same instance.
         this.AV9Aceptacion = false ;
         initialize();
         executePrivate();
         aP1_Aceptacion=this.AV9Aceptacion;
      }

      void executePrivate( )
      {
         /* Using cursor P005Q2 */
         pr_default.execute(0, new Object[] {AV8SecUserId});
         while ( (pr_default.getStatus(0) != 101) )
         {
            A141SecUserId = P005Q2_A141SecUserId[0] ;
            // The presence of a row is the whole answer. The loop body runs at most once, and the
            // copied column adds nothing to the result.
            AV9Aceptacion = true ;
            /* Exiting from a For First loop. */
            if (true) break;
         }
         pr_default.close(0);
         cleanup();
      }

      public override void cleanup( )
      {
         // IsMain is false from the constructor, so connections stay open for the calling program.
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      public override void initialize( )
      {
         // This is the same array instance the provider fills for cursor 0, which is how
         // getResults reaches executePrivate.
         P005Q2_A141SecUserId = new short[1] ;
         pr_default = new DataStoreProvider(context, new prcvalidaraceptacion__default(),
            new Object[][] {
                new Object[] {
               P005Q2_A141SecUserId
               }
            }
         );
         context.Gx_err = 0;
      }

   }

   public class prcvalidaraceptacion__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
       };
    }

    /// <summary>
    /// Built once, on the first getCursors call, and shared by every instance.
    /// </summary>
    private static CursorDef[] def;

    private void cursorDefinitions( )
    {
       if ( def == null )
       {
          Object[] prmP005Q2;
          prmP005Q2 = new Object[] {
          new Object[] {"@AV8SecUserId",SqlDbType.SmallInt,4,0}
          } ;
          def= new CursorDef[] {
              new CursorDef("P005Q2", "SELECT [SecUserId] FROM [Aceptacion] WHERE [SecUserId] = @AV8SecUserId ORDER BY [SecUserId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP005Q2,1, GxCacheFrequency.OFF ,false,true )
          };
       }
    }

    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             // Cursor 0 stores the selected SecUserId as a short in element 0 of the buffer.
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
                // The cast unboxes parms[0]. It succeeds because executePrivate passes the short
                // AV8SecUserId; a boxed int there would throw InvalidCastException.
                stmt.SetParameter(1, (short)parms[0]);
                return;
       }
    }

 }

}
