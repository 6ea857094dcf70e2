/*
 * Holds the logged-in user's id, name and description; the strings start empty and the id starts
 * at 0.
 */
using GeneXus.Application;
using System;
namespace GeneXus.Programs.wwpbaseobjects {
   public class SdtWWPContext
   {
      public SdtWWPContext( IGxContext context )
      {
      }

      public short gxTpr_Userid ;
      public String gxTpr_Username = "" ;
      public String gxTpr_Userdescripcion = "" ;
   }

}
