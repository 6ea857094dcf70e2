/*
 * Works out the directory that holds the application. It roots a GxDirectory at the context's
 * physical path, asks it for the absolute name of the literal program name, and cuts that name
 * back to its last directory separator. execute copies the ref arguments into fields, runs
 * initialize (which creates the directory object and so must come first), then runs
 * executePrivate, and copies the fields back.
 */
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
using System.Threading;
namespace GeneXus.Programs {
   public class prcgetserverpath : GXProcedure
   {
      /// <summary>
      /// Standalone constructor: it owns a fresh context, so IsMain is true and cleanup will close
      /// that context's connections.
      /// </summary>
      public prcgetserverpath( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      /// <summary>
      /// Nested constructor: it shares the caller's context, so IsMain is false and cleanup leaves
      /// the caller's connections open.
      /// </summary>
      public prcgetserverpath( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      public void execute( ref String aP0_ProgramName ,
                           ref String aP1_ServerPath )
      {
         this.AV11ProgramName = aP0_ProgramName;
         this.AV12ServerPath = aP1_ServerPath;
         initialize();
         executePrivate();
         aP0_ProgramName=this.AV11ProgramName;
         aP1_ServerPath=this.AV12ServerPath;
      }

      /// <summary>
      /// Returns the server path directly. The second ref argument is this object's own private
      /// field, so the caller supplies only the program name.
      /// </summary>
      public String executeUdp( ref String aP0_ProgramName )
      {
         execute(ref aP0_ProgramName, ref aP1_ServerPath);
         return AV12ServerPath ;
      }

      public void executeSubmit( ref String aP0_ProgramName ,
                                 ref String aP1_ServerPath )
      {
         prcgetserverpath objprcgetserverpath;
         objprcgetserverpath = new prcgetserverpath();
         objprcgetserverpath.AV11ProgramName = aP0_ProgramName;
         objprcgetserverpath.AV12ServerPath = aP1_ServerPath;
         objprcgetserverpath.context.SetSubmitInitialConfig(context);
         objprcgetserverpath.initialize();
         // The new instance runs executePrivate on a pool thread with the culture propagated. The
         // values copied back below are this object's fields, not the background instance's.
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objprcgetserverpath);
         aP0_ProgramName=this.AV11ProgramName;
         aP1_ServerPath=this.AV12ServerPath;
      }

      void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((prcgetserverpath)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Upgrades for Test", e);
            throw ;
         }
      }

      void executePrivate( )
      {
         AV8Dir.Source = AV15Pgmname;
         AV9Directory = AV8Dir.GetAbsoluteName();
         // A nonzero ErrCode means the absolute name could not be resolved. The messages go to the
         // context's message list, and the server path keeps the value the caller passed in.
         if ( AV8Dir.ErrCode != 0 )
         {
            GX_msglist.addItem("No se puede leer el directorio");
            GX_msglist.addItem(AV8Dir.ErrDescription);
            cleanup();
         }
         else
         {
            // Searches backward from the end (start -1) for the platform separator, and Substring
            // keeps positions 1 through that index. With one-based positions,
            // "C:\app\prcGetServerPath" has its last backslash at 7, which gives "C:\app\". The
            // index is narrowed to short, so it must stay within 32767.
            AV10LastIndex = (short)(StringUtil.StringSearchRev( AV9Directory, System.IO.Path.DirectorySeparatorChar.ToString(), -1));
            AV12ServerPath = StringUtil.Substring( AV9Directory, 1, AV10LastIndex);
            cleanup();
         }
      }

      /// <summary>
      /// Closes connections only when this object owns its context, then exits. executePrivate
      /// calls it on both branches.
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

      public override void initialize( )
      {
         AV8Dir = new GxDirectory(context.GetPhysicalPath());
         AV15Pgmname = "";
         AV9Directory = "";
         AV15Pgmname = "prcGetServerPath";
         context.Gx_err = 0;
      }

      private short AV10LastIndex ;
      private String AV11ProgramName ;
      private String AV12ServerPath ;
      private String AV15Pgmname ;
      private String AV9Directory ;
      private String aP0_ProgramName ;
      private String aP1_ServerPath ;
      private GxDirectory AV8Dir ;
   }

}
