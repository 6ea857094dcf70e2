/*
 * Builds the SQLite test database once per process. The static constructor deletes test.db in the
 * program folder, recreates it from schema.sql, and seeds four users, one broker row and three
 * acceptance rows in a single batch.
 */
using Mono.Data.Sqlite;
using System;
using System.IO;

static class TestDatabase
{
   static TestDatabase( )
   {
      String file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test.db");
      // File.Delete does nothing when the file is absent, so the first run needs no existence
      // check.
      File.Delete(file);
      using ( SqliteConnection connection = new SqliteConnection("Data Source=" + file) )
      {
         connection.Open();
         SqliteCommand command = connection.CreateCommand();
         // The tests read the SecUser values as id, name, password, description and parent id;
         // user 3's parent is 2. The broker row links id 7 to user 2's name, and users 1, 2 and 4
         // have acceptance rows.
         command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")) +
            "INSERT INTO SecUser VALUES (1, 'admin', 'admin', 'Administrador', NULL), (2, 'ana', 'secreto', 'Ana', NULL)," +
            " (3, 'hijo', 'clave', 'Hijo de Ana', 2), (4, 'sin', 'clave', 'Sin corredor', NULL);" +
            "INSERT INTO Corredor VALUES (7, 'ana');" +
            "INSERT INTO Aceptacion VALUES (1), (2), (4);";
         command.ExecuteNonQuery();
      }
   }

   /// <summary>
   /// Its body is empty; calling it is enough to make the runtime run the static constructor first.
   /// </summary>
   public static void Ensure( )
   {
   }
}
