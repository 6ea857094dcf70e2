/*
 * Checks that prcgetserverpath returns the program's base directory ending in exactly one
 * directory separator.
 */
using GeneXus.Application;
using GeneXus.Programs;
using System;
using System.IO;
using Xunit;

public class GetServerPathTests
{
   [Fact]
   public void GivesTheProgramFolderWithItsTrailingSeparator( )
   {
      String programName = "prcGetServerPath";
      String serverPath = new prcgetserverpath(new GxContext()).executeUdp(ref programName);
      // Trimming and then appending one separator makes the expectation hold whether BaseDirectory
      // already ends with a separator or not.
      Assert.Equal(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, serverPath);
   }
}
