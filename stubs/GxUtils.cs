// Stand-in for the runtime's utilities (namespace GeneXus.Utils), with only what the project's files call.
using GeneXus.Application;
using System;
using System.Collections.Generic;
using System.IO;
namespace GeneXus.Utils {
   public static class GXUtil
   {
      public static void SaveToEventLog( String source , Exception e ) => Console.Error.WriteLine(source + ": " + e);
   }

   public static class StringUtil
   {
      public static int StringSearchRev( String text , String search , int start ) =>
         (start < 0 ? text.LastIndexOf(search, StringComparison.Ordinal) : text.LastIndexOf(search, start - 1, StringComparison.Ordinal)) + 1;

      public static String Substring( String text , int start , int length ) => text.Substring(start - 1, Math.Min(length, text.Length - start + 1));
   }

   public class GxDirectory
   {
      String directory ;
      public String Source ;
      public int ErrCode ;
      public String ErrDescription ;

      public GxDirectory( String directory ) => this.directory = directory;

      public String GetAbsoluteName( )
      {
         try
         {
            ErrCode = 0;
            ErrDescription = "";
            return Path.GetFullPath(Path.Combine(directory, Source)) ;
         }
         catch ( Exception e )
         {
            ErrCode = 1;
            ErrDescription = e.Message;
            return "" ;
         }
      }
   }

   public class GXBaseCollection<T> : List<T>
   {
      public GXBaseCollection( IGxContext context , String name , String nameSpace )
      {
      }

      public void Add( T item , int index ) => Insert(index == 0 ? Count : index - 1, item);
   }

   public class SdtMessages_Message
   {
      public short gxTpr_Type ;
      public String gxTpr_Description = "" ;

      public SdtMessages_Message( IGxContext context )
      {
      }
   }

}
