/*
 * Runs prcloginsd against the seeded SQLite test database. The tests check its out values, its
 * messages and the WWPContext it leaves in the session. xUnit builds a new LoginTests for each
 * test, so every test starts with a fresh context whose data stores come from the config file.
 * Login copies the results into the fields that the asserts read.
 */
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Programs;
using GeneXus.Programs.wwpbaseobjects;
using GeneXus.Utils;
using System;
using System.Data;
using System.Threading;
using Xunit;

public class LoginTests
{
   GxContext context = new GxContext() ;
   SdtSDTInfoCorredores info ;
   bool aceptacion ;
   short secUserId ;
   short secUserPadre ;
   GXBaseCollection<SdtMessages_Message> messages ;

   /// <summary>
   /// Calling Ensure makes the runtime run TestDatabase's static constructor, so the database is
   /// rebuilt once per process before the first login.
   /// </summary>
   public LoginTests( )
   {
      TestDatabase.Ensure();
      DataStoreUtil.LoadDataStores(context);
   }

   void Login( String name , String password )
   {
      new prcloginsd(context).execute(name, password, out info, out aceptacion, out secUserId, out secUserPadre, out messages);
   }

   [Fact]
   public void UserWithBrokerAndAcceptanceLogsIn( )
   {
      Login("ana", "secreto");
      Assert.Equal(2, secUserId);
      Assert.Equal(7, info.gxTpr_Corredorid);
      Assert.True(aceptacion);
      Assert.Equal(0, secUserPadre);
      Assert.Empty(messages);
      SdtWWPContext wwpContext = (SdtWWPContext)context.GetSession()["WWPContext"];
      Assert.Equal(2, wwpContext.gxTpr_Userid);
      Assert.Equal("ana", wwpContext.gxTpr_Username);
      Assert.Equal("Ana", wwpContext.gxTpr_Userdescripcion);
   }

   [Theory]
   [InlineData("ana", "otra")]
   [InlineData("nadie", "secreto")]
   [InlineData("", "")]
   public void WrongCredentialsAreRefused( String name , String password )
   {
      Login(name, password);
      Assert.False(aceptacion);
      Assert.Equal(0, secUserId);
      SdtMessages_Message message = Assert.Single(messages);
      Assert.Equal(1, message.gxTpr_Type);
      Assert.Equal("Usuario o password incorrecto", message.gxTpr_Description);
      Assert.False(context.GetSession().ContainsKey("WWPContext"));
   }

   [Fact]
   public void ChildUserGetsItsParentsBroker( )
   {
      Login("hijo", "clave");
      Assert.Equal(3, secUserId);
      Assert.Equal(2, secUserPadre);
      Assert.Equal(7, info.gxTpr_Corredorid);
      Assert.False(aceptacion);
      Assert.Empty(messages);
   }

   [Fact]
   public void BrokerIsRequiredExceptForUserOne( )
   {
      Login("sin", "clave");
      Assert.Equal(0, info.gxTpr_Corredorid);
      Assert.False(aceptacion);
      Assert.Equal("Corredor no existe en portal.", Assert.Single(messages).gxTpr_Description);
      Login("admin", "admin");
      Assert.Equal(1, secUserId);
      Assert.False(aceptacion);
      Assert.Empty(messages);
   }

   [Fact]
   public void ExecuteUdpReturnsTheMessagesAndExecuteSubmitRunsOnTheCallersDataStores( )
   {
      prcloginsd login = new prcloginsd(context);
      Assert.Equal("Usuario o password incorrecto", Assert.Single(login.executeUdp("ana", "otra", out info, out aceptacion, out secUserId, out secUserPadre)).gxTpr_Description);
      SignalingDataStore dataStore = new SignalingDataStore(context.GetDataStore("Default"));
      context.DataStores["Default"] = dataStore;
      login.executeSubmit("ana", "secreto", out info, out aceptacion, out secUserId, out secUserPadre, out messages);
      Assert.True(dataStore.Closed.WaitOne(TimeSpan.FromSeconds(30)));
   }

   class SignalingDataStore : IGxDataStore
   {
      IGxDataStore dataStore ;
      /// <summary>
      /// A ManualResetEvent stays set, so WaitOne still succeeds if Close ran before the test
      /// started waiting.
      /// </summary>
      public ManualResetEvent Closed = new ManualResetEvent(false) ;

      public SignalingDataStore( IGxDataStore dataStore ) => this.dataStore = dataStore;

      public IDbConnection Connection => dataStore.Connection;

      /// <summary>
      /// Closes the wrapped store first, then signals the waiting test.
      /// </summary>
      public void Close( )
      {
         dataStore.Close();
         Closed.Set();
      }
   }
}
