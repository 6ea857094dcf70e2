/*
 * Carries a broker id as a plain class, and wraps it in a data-contract class that serializes that
 * id as the JSON member CorredorId.
 */
using GeneXus.Application;
using System;
using System.Runtime.Serialization;
namespace GeneXus.Programs {
   public class SdtSDTInfoCorredores
   {
      public SdtSDTInfoCorredores( )
      {
      }

      public SdtSDTInfoCorredores( IGxContext context )
      {
      }

      /// <summary>
      /// Starts at 0 because neither constructor sets it, so 0 is what a caller reads when no
      /// broker was found.
      /// </summary>
      public short gxTpr_Corredorid ;
   }

   [DataContract(Name = "SDTInfoCorredores", Namespace = "")]
   public class SdtSDTInfoCorredores_RESTInterface
   {
      public SdtSDTInfoCorredores_RESTInterface( ) : this(new SdtSDTInfoCorredores())
      {
      }

      /// <summary>
      /// Reads and writes of gxTpr_Corredorid go straight through to psdt. Only that property
      /// carries DataMember, so sdt itself is left out of the JSON.
      /// </summary>
      public SdtSDTInfoCorredores_RESTInterface( SdtSDTInfoCorredores psdt )
      {
         sdt = psdt;
      }

      [DataMember(Name = "CorredorId")]
      public short gxTpr_Corredorid
      {
         get {
            return sdt.gxTpr_Corredorid ;
         }
         set {
            sdt.gxTpr_Corredorid = value;
         }
      }

      public SdtSDTInfoCorredores sdt { get; set; }
   }

}
