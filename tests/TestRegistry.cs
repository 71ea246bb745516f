using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace System.Runtime.CompilerServices
{
  /// <summary>The compiler's module-initializer marker, which net48 does not declare.</summary>
  [AttributeUsage(AttributeTargets.Method)]
  internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests
{
  /// <summary>
  /// Points the registry of the test process at a temporary folder as the test assembly loads, before
  /// any test can touch it. Mono keeps HKEY_LOCAL_MACHINE under MONO_REGISTRY_PATH, but
  /// HKEY_CURRENT_USER under ~/.mono/registry; the private field that holds the latter is set too.
  /// </summary>
  public static class TestRegistry
  {
    public static readonly string Folder = Path.Combine(Path.GetTempPath(), "registry-test-" + Guid.NewGuid().ToString("N"));

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void UseTemporaryFolder()
    {
      Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Folder, "machine"));
      typeof(RegistryKey).Assembly.GetType("Microsoft.Win32.KeyHandler")?
        .GetField("user_store", BindingFlags.NonPublic | BindingFlags.Static)?
        .SetValue(null, Path.Combine(Folder, "user"));
    }

    /// <summary>Removes what a test wrote under HKEY_CURRENT_USER\SOFTWARE\Soltenia.</summary>
    public static void DeleteSoltenia()
    {
      Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Soltenia", false);
    }
  }

  /// <summary>Tests that write settings run alone, as other tests read the same settings.</summary>
  [CollectionDefinition("Registry", DisableParallelization = true)]
  public class RegistryCollection { }

  /// <summary>Tests that show WinForms controls run alone: Mono's WinForms serves one thread at a time.</summary>
  [CollectionDefinition("WinForms", DisableParallelization = true)]
  public class WinFormsCollection { }
}
