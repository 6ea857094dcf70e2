/*
 * Checks a user name and password against the SecUser table. On a match it records the user in the
 * WWP context, loads broker information for the user or for its parent user, and checks
 * acceptance. execute presets every output, initialize builds the data store provider and its row
 * buffers, and executePrivate reads those buffers after each fetch. prcloginsd__default holds the
 * SQL, binds parameters by position and copies each row into the arrays registered in initialize,
 * so buffer order and column order must agree. A failed login or a missing broker is reported as a
 * message in the returned collection.
 */
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
using System.Data;
using System.Threading;
namespace GeneXus.Programs {
   public class prcloginsd : GXProcedure
   {
      /// <summary>
      /// Columns of the row most recently fetched; the AV fields below hold the procedure's own
      /// working values.
      /// </summary>
      short A141SecUserId ;
      short A152SecUserPadre ;
      short AV11SecUserId ;
      short AV13SecUserPadre ;
      String scmdbuf ;
      bool AV10LogInSuccessful ;
      /// <summary>
      /// Null flag for the parent column of the current row, set from wasNull in getResults.
      /// </summary>
      bool n152SecUserPadre ;
      bool AV17Aceptacion ;
      String AV8SecUserName ;
      String AV9SecUserPassword ;
      String A150SecUserPassword ;
      String A149SecUserName ;
      String A151SecUserDescripcion ;
      String AV12SecUserDescripcion ;
      String AV20auxSecUserName ;
      /// <summary>
      /// Data stores looked up by name in both constructors. The queries in executePrivate go
      /// through pr_default.
      /// </summary>
      IGxDataStore dsSC3 ;
      IGxDataStore dsSOF ;
      IGxDataStore dsDefault ;
      IDataStoreProvider pr_default ;
      /// <summary>
      /// One-element buffers that cursor 0 refills on every fetch; executePrivate copies element 0
      /// after each read.
      /// </summary>
      String[] P005O2_A150SecUserPassword ;
      String[] P005O2_A149SecUserName ;
      short[] P005O2_A141SecUserId ;
      String[] P005O2_A151SecUserDescripcion ;
      short[] P005O2_A152SecUserPadre ;
      bool[] P005O2_n152SecUserPadre ;
      /// <summary>
      /// One-element buffers for cursor 1, which fetches the parent user's id and name.
      /// </summary>
      short[] P005O3_A141SecUserId ;
      String[] P005O3_A149SecUserName ;
      SdtSDTInfoCorredores aP2_SDTInfoCorredores ;
      bool aP3_Aceptacion ;
      short aP4_SecUserId ;
      short aP5_SecUserPadre ;
      GXBaseCollection<SdtMessages_Message> aP6_Messages ;
      GXBaseCollection<SdtMessages_Message> AV18Messages ;
      GeneXus.Programs.wwpbaseobjects.SdtWWPContext AV14WWPContext ;
      SdtSDTInfoCorredores AV15SDTInfoCorredores ;
      SdtMessages_Message AV19Message ;
      /// <summary>
      /// Standalone constructor; IsMain true means cleanup closes this context's connections.
      /// </summary>
      public prcloginsd( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsSC3 = context.GetDataStore("SC3");
         dsSOF = context.GetDataStore("SOF");
         dsDefault = context.GetDataStore("Default");
         IsMain = true ;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      /// <summary>
      /// Nested constructor; it shares the caller's context, so cleanup leaves its connections
      /// open.
      /// </summary>
      public prcloginsd( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsSC3 = context.GetDataStore("SC3");
         dsSOF = context.GetDataStore("SOF");
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// Outputs are preset before initialize, and initialize does not touch them. A failed login
      /// therefore returns an empty broker object, false, zeros and the failure message.
      /// </summary>
      public void execute( String aP0_SecUserName ,
                           String aP1_SecUserPassword ,
                           out SdtSDTInfoCorredores aP2_SDTInfoCorredores ,
                           out bool aP3_Aceptacion ,
                           out short aP4_SecUserId ,
                           out short aP5_SecUserPadre ,
                           out GXBaseCollection<SdtMessages_Message> aP6_Messages )
      {
         this.AV8SecUserName = aP0_SecUserName;
         this.AV9SecUserPassword = aP1_SecUserPassword;
         this.AV15SDTInfoCorredores = new SdtSDTInfoCorredores(context) ;
         this.AV17Aceptacion = false ;
         this.AV11SecUserId = 0 ;
         this.AV13SecUserPadre = 0 ;
         this.AV18Messages = new GXBaseCollection<SdtMessages_Message>( context, "Message", "GeneXus") ;
         initialize();
         executePrivate();
         aP2_SDTInfoCorredores=this.AV15SDTInfoCorredores;
         aP3_Aceptacion=this.AV17Aceptacion;
         aP4_SecUserId=this.AV11SecUserId;
         aP5_SecUserPadre=this.AV13SecUserPadre;
         aP6_Messages=this.AV18Messages;
      }

      /// <summary>
      /// Returns the message collection. Its out slot is this object's private field, so callers
      /// get the messages only from the return value.
      /// </summary>
      public GXBaseCollection<SdtMessages_Message> executeUdp( String aP0_SecUserName ,
                                                               String aP1_SecUserPassword ,
                                                               out SdtSDTInfoCorredores aP2_SDTInfoCorredores ,
                                                               out bool aP3_Aceptacion ,
                                                               out short aP4_SecUserId ,
                                                               out short aP5_SecUserPadre )
      {
         execute(aP0_SecUserName, aP1_SecUserPassword, out aP2_SDTInfoCorredores, out aP3_Aceptacion, out aP4_SecUserId, out aP5_SecUserPadre, out aP6_Messages);
         return AV18Messages ;
      }

      /// <summary>
      /// Runs the login on a pool thread with a separate instance. The out values copied at the end
      /// come from this object's fields.
      /// </summary>
      public void executeSubmit( String aP0_SecUserName ,
                                 String aP1_SecUserPassword ,
                                 out SdtSDTInfoCorredores aP2_SDTInfoCorredores ,
                                 out bool aP3_Aceptacion ,
                                 out short aP4_SecUserId ,
                                 out short aP5_SecUserPadre ,
                                 out GXBaseCollection<SdtMessages_Message> aP6_Messages )
      {
         prcloginsd objprcloginsd;
         objprcloginsd = new prcloginsd();
         objprcloginsd.AV8SecUserName = aP0_SecUserName;
         objprcloginsd.AV9SecUserPassword = aP1_SecUserPassword;
         objprcloginsd.AV15SDTInfoCorredores = new SdtSDTInfoCorredores(context) ;
         objprcloginsd.AV17Aceptacion = false ;
         objprcloginsd.AV11SecUserId = 0 ;
         objprcloginsd.AV13SecUserPadre = 0 ;
         objprcloginsd.AV18Messages = new GXBaseCollection<SdtMessages_Message>( context, "Message", "GeneXus") ;
         objprcloginsd.context.SetSubmitInitialConfig(context);
         objprcloginsd.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objprcloginsd);
         aP2_SDTInfoCorredores=this.AV15SDTInfoCorredores;
         aP3_Aceptacion=this.AV17Aceptacion;
         aP4_SecUserId=this.AV11SecUserId;
         aP5_SecUserPadre=this.AV13SecUserPadre;
         aP6_Messages=this.AV18Messages;
      }

      void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((prcloginsd)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Upgrades for Test", e);
            throw ;
         }
      }

      void executePrivate( )
      {
         // Stays false unless cursor 0 returns at least one row.
         AV10LogInSuccessful = false ;
         /* Using cursor P005O2 */
         pr_default.execute(0, new Object[] {AV8SecUserName, AV9SecUserPassword});
         // Fetches until status 101 ends the row stream. Each matching row overwrites the AV
         // values, and rows come ordered by SecUserId, so the last row wins. For example, matches
         // with ids 3 and 5 leave AV11SecUserId = 5.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A150SecUserPassword = P005O2_A150SecUserPassword[0] ;
            A149SecUserName = P005O2_A149SecUserName[0] ;
            A141SecUserId = P005O2_A141SecUserId[0] ;
            A151SecUserDescripcion = P005O2_A151SecUserDescripcion[0] ;
            A152SecUserPadre = P005O2_A152SecUserPadre[0] ;
            n152SecUserPadre = P005O2_n152SecUserPadre[0] ;
            AV11SecUserId = A141SecUserId ;
            AV12SecUserDescripcion = A151SecUserDescripcion ;
            AV13SecUserPadre = A152SecUserPadre ;
            AV10LogInSuccessful = true ;
            pr_default.readNext(0);
         }
         pr_default.close(0);
         if ( AV10LogInSuccessful )
         {
            // Stores id, name and description in the WWP context so later programs in the session
            // can read the logged-in user.
            AV14WWPContext.gxTpr_Userid = AV11SecUserId;
            AV14WWPContext.gxTpr_Username = AV8SecUserName;
            AV14WWPContext.gxTpr_Userdescripcion = AV12SecUserDescripcion;
            new GeneXus.Programs.wwpbaseobjects.setwwpcontext(context ).execute( AV14WWPContext) ;
            // A parent id of 0 looks up broker data under the user's own name. Any other value
            // looks it up under the parent user's name.
            if ( 0 == AV13SecUserPadre )
            {
               new prcinfocorredor(context ).execute( AV8SecUserName, out  AV15SDTInfoCorredores) ;
            }
            else
            {
               /* Using cursor P005O3 */
               pr_default.execute(1, new Object[] {AV13SecUserPadre});
               // Takes only the first row for the parent id. If no row matches, AV20auxSecUserName
               // keeps the empty string set in initialize, and that is what prcinfocorredor
               // receives.
               while ( (pr_default.getStatus(1) != 101) )
               {
                  A141SecUserId = P005O3_A141SecUserId[0] ;
                  A149SecUserName = P005O3_A149SecUserName[0] ;
                  AV20auxSecUserName = A149SecUserName;
                  /* Exiting from a For First loop. */
                  if (true) break;
               }
               pr_default.close(1);
               new prcinfocorredor(context ).execute( AV20auxSecUserName, out  AV15SDTInfoCorredores) ;
            }
            // User id 1 skips both the broker check and the acceptance call, so it returns with
            // Aceptacion false and no broker message.
            if ( AV11SecUserId != 1 )
            {
               // A Corredorid of 0 means no broker data was found. Acceptance is then not checked
               // and stays false.
               if ( 0 == AV15SDTInfoCorredores.gxTpr_Corredorid )
               {
                  AV19Message = new SdtMessages_Message(context);
                  AV19Message.gxTpr_Type = 1;
                  AV19Message.gxTpr_Description = "Corredor no existe en portal.";
                  AV18Messages.Add(AV19Message, 0);
               }
               else
               {
                  // Only here can Aceptacion become true; prcvalidaraceptacion decides it from the
                  // user id.
                  new prcvalidaraceptacion(context ).execute( AV11SecUserId, out  AV17Aceptacion) ;
               }
            }
         }
         else
         {
            // Type 1 is the same message type used for the missing-broker case.
            AV19Message = new SdtMessages_Message(context);
            AV19Message.gxTpr_Type = 1;
            AV19Message.gxTpr_Description = "Usuario o password incorrecto";
            AV18Messages.Add(AV19Message, 0);
         }
         cleanup();
      }

      /// <summary>
      /// Closes connections only for a standalone run, then exits. executePrivate ends by calling
      /// it.
      /// </summary>
      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Must run before executePrivate, because pr_default and the buffers it fills are created
      /// here.
      /// </summary>
      public override void initialize( )
      {
         scmdbuf = "";
         P005O2_A150SecUserPassword = new String[] {""} ;
         P005O2_A149SecUserName = new String[] {""} ;
         P005O2_A141SecUserId = new short[1] ;
         P005O2_A151SecUserDescripcion = new String[] {""} ;
         P005O2_A152SecUserPadre = new short[1] ;
         P005O2_n152SecUserPadre = new bool[] {false} ;
         A150SecUserPassword = "";
         A149SecUserName = "";
         A151SecUserDescripcion = "";
         AV12SecUserDescripcion = "";
         AV14WWPContext = new GeneXus.Programs.wwpbaseobjects.SdtWWPContext(context);
         P005O3_A141SecUserId = new short[1] ;
         P005O3_A149SecUserName = new String[] {""} ;
         AV20auxSecUserName = "";
         AV19Message = new SdtMessages_Message(context);
         // The two array groups are cursor 0's and cursor 1's buffers, in the same order that
         // getResults writes buf indexes. Reordering either side sends values into the wrong
         // arrays.
         pr_default = new DataStoreProvider(context, new prcloginsd__default(),
            new Object[][] {
                new Object[] {
               P005O2_A150SecUserPassword, P005O2_A149SecUserName, P005O2_A141SecUserId, P005O2_A151SecUserDescripcion, P005O2_A152SecUserPadre, P005O2_n152SecUserPadre
               }
               , new Object[] {
               P005O3_A141SecUserId, P005O3_A149SecUserName
               }
            }
         );
         context.Gx_err = 0;
      }

   }

   /// <summary>
   /// Supplies the SQL and moves values between the provider and the buffers. Cursor numbers 0 and
   /// 1 are positions in def.
   /// </summary>
   public class prcloginsd__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new ForEachCursor(def[1])
       };
    }

    /// <summary>
    /// Static, so the definitions are built by the first instance that asks and are shared by all
    /// later instances.
    /// </summary>
    private static CursorDef[] def;

    private void cursorDefinitions( )
    {
       if ( def == null )
       {
          Object[] prmP005O2;
          // Parameter order matches setParameters: name first, then password.
          prmP005O2 = new Object[] {
          new Object[] {"@AV8SecUserName",SqlDbType.VarChar,100,0} ,
          new Object[] {"@AV9SecUserPassword",SqlDbType.VarChar,100,0}
          } ;
          Object[] prmP005O3;
          prmP005O3 = new Object[] {
          new Object[] {"@AV13SecUserPadre",SqlDbType.SmallInt,4,0}
          } ;
          def= new CursorDef[] {
              new CursorDef("P005O2", "SELECT [SecUserPassword], [SecUserName], [SecUserId], [SecUserDescripcion], [SecUserPadre] FROM [SecUser] WHERE ([SecUserName] = @AV8SecUserName) AND ([SecUserPassword] = @AV9SecUserPassword) ORDER BY [SecUserId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP005O2,100, GxCacheFrequency.OFF ,false,false )
             ,new CursorDef("P005O3", "SELECT [SecUserId], [SecUserName] FROM [SecUser] WHERE [SecUserId] = @AV13SecUserPadre ORDER BY [SecUserId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP005O3,1, GxCacheFrequency.OFF ,false,true )
          };
       }
    }

    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             // Column numbers are one-based positions in the SELECT list. wasNull(5) records
             // whether SecUserPadre was null for this row.
             case 0 :
                ((String[]) buf[0])[0] = rslt.getVarchar(1);
                ((String[]) buf[1])[0] = rslt.getVarchar(2);
                ((short[]) buf[2])[0] = rslt.getShort(3);
                ((String[]) buf[3])[0] = rslt.getVarchar(4);
                ((short[]) buf[4])[0] = rslt.getShort(5);
                ((bool[]) buf[5])[0] = rslt.wasNull(5);
                return;
             case 1 :
                ((short[]) buf[0])[0] = rslt.getShort(1);
                ((String[]) buf[1])[0] = rslt.getVarchar(2);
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
                // Parameters are bound by position, name then password, in the order of the @
                // names in the WHERE clause.
                stmt.SetParameter(1, (String)parms[0]);
                stmt.SetParameter(2, (String)parms[1]);
                return;
             case 1 :
                // The unboxing cast needs a boxed short exactly; a boxed int would throw
                // InvalidCastException. AV13SecUserPadre is short, so the cast holds.
                stmt.SetParameter(1, (short)parms[0]);
                return;
       }
    }

 }

}
