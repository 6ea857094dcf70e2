// Stand-in for the runtime's procedure base class (namespace GeneXus.Procedure), with only what the procedures call.
using GeneXus.Application;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
namespace GeneXus.Procedure {
   public abstract class GXProcedure
   {
      public IGxContext context ;
      public bool IsMain ;
      public msglist GX_msglist = new msglist() ;

      public abstract void initialize( ) ;

      public abstract void cleanup( ) ;

      protected void exitApplication( )
      {
      }

      protected WaitCallback PropagateCulture( WaitCallback callback )
      {
         CultureInfo culture = Thread.CurrentThread.CurrentCulture;
         CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
         return state => {
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
            callback(state);
         };
      }
   }

   public class msglist : List<String>
   {
      public void addItem( String text ) => Add(text);
   }

}
