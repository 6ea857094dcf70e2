/*
 * Stores a given SdtWWPContext in the context's session under the key WWPContext, where later code
 * reads it back by that key, as LoginTests does. execute keeps the argument, resets Gx_err in
 * initialize, then writes the session and runs cleanup.
 */
using GeneXus.Application;
using GeneXus.Procedure;
using System;
namespace GeneXus.Programs.wwpbaseobjects {
   public class setwwpcontext : GXProcedure
   {
      SdtWWPContext AV8WWPContext ;
      public setwwpcontext( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( SdtWWPContext aP0_WWPContext )
      {
         this.AV8WWPContext = aP0_WWPContext;
         initialize();
         executePrivate();
      }

      void executePrivate( )
      {
         // Assigning by key replaces any entry left by an earlier login in the same session.
         context.GetSession()["WWPContext"] = AV8WWPContext;
         cleanup();
      }

      public override void cleanup( )
      {
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      public override void initialize( )
      {
         context.Gx_err = 0;
      }

   }

}
