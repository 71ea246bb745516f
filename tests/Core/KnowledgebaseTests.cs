/*
 * Creating a knowledge base fails on an existing file, and a new base opens with the language it
 * was created with; a file storing an unsupported version throws NotSupportedException on open and
 * stays closed.
 */
using System;
using System.IO;
using SellaTo.Utils;
using Xunit;

namespace Tests.Core
{
  public class KnowledgebaseTests : KbTestBase
  {
    [Fact]
    public void NewKbIsCreatedWithItsLanguageAndOpensWhileAnotherVersionIsRefused()
    {
      string file = Path.Combine(this.Folder, "german.fcntkb");
      Assert.True(this.Engine.KbNew(Language.German, file, false));
      Assert.False(this.Engine.KbNew(Language.German, file, false));
      Assert.True(this.Engine.KbOpen(file));
      Assert.True(this.Engine.ActivateKb(file));
      Assert.Equal(file, this.Engine.ActiveKbFilename);
      Assert.Equal(Language.German, this.Engine.ActiveKbLanguage);
      Assert.Empty(this.Engine.Events);

      string other = Path.Combine(this.Folder, "other.fcntkb");
      Assert.True(this.Engine.KbNew(Language.English, other, false));
      // Changed directly in the closed file's config table to produce a version the engine
      // refuses.
      Sql(other, "UPDATE config SET version = @p0", "2.0");
      Assert.Throws<NotSupportedException>(() => this.Engine.KbOpen(other));
      Assert.False(this.Engine.KbIsOpen(other));
    }
  }
}
