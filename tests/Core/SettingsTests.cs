/*
 * Settings survive a save-and-load round trip through the registry, and a first run defaults to
 * English. Dispose removes the product's registry key and reloads, so each test starts from
 * defaults; the Registry collection keeps these tests from running in parallel with others in it.
 */
using System;
using System.Linq;
using System.Reflection;
using SellaTo.Settings;
using SellaTo.Utils;
using Xunit;

namespace Tests.Core
{
  [Collection("Registry")]
  public class SettingsTests : IDisposable
  {
    public void Dispose()
    {
      TestRegistry.DeleteSoltenia();
      UserData.LoadSettings();
    }

    /// <summary>A value of the same type that differs from the given one.</summary>
    private static object Other(Type type, object value)
    {
      if (type == typeof(bool)) return !(bool)value;
      if (type == typeof(int)) return (int)value + 1;
      if (type == typeof(string)) return value + "x";
      if (type == typeof(UtcOffset)) return new UtcOffset(((UtcOffset)value).MinutesTotal == 330 ? -180 : 330);
      if (type.IsEnum) return Enum.GetValues(type).Cast<object>().First(v => !v.Equals(value));
      // Other types use a public static field of their own type that holds a different value;
      // First throws if there is none.
      return type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == type).Select(f => f.GetValue(null)).First(v => !v.Equals(value));
    }

    [Fact]
    public void SettingsWrittenBySaveSettingsAreReadBackByLoadSettings()
    {
      // the in-memory settings: UserData's auto-properties with a public setter
      var settings = typeof(UserData).GetProperties(BindingFlags.Public | BindingFlags.Static)
        .Where(p => p.SetMethod?.IsPublic == true && typeof(UserData).GetField("<" + p.Name + ">k__BackingField", BindingFlags.NonPublic | BindingFlags.Static) != null)
        .ToList();
      // Guards against the filter matching too few properties to prove anything.
      Assert.True(settings.Count > 50);

      UserData.LoadSettings();
      var saved = settings.ToDictionary(p => p, p => Other(p.PropertyType, p.GetValue(null)));
      foreach (var p in settings)
        p.SetValue(null, saved[p]);
      UserData.SaveSettings();
      // Each value is changed again before loading, so a pass shows that LoadSettings read the
      // saved values; for bool this restores the original, which still differs from the saved one.
      foreach (var p in settings)
        p.SetValue(null, Other(p.PropertyType, saved[p]));

      UserData.LoadSettings();
      Assert.Empty(settings.Where(p => !saved[p].Equals(p.GetValue(null))).Select(p => p.Name));
    }

    [Fact]
    public void FirstRunTakesEnglishAsTheDefaultLanguage()
    {
      TestRegistry.DeleteSoltenia();
      UserData.LoadSettings();
      Assert.Equal(Language.English, UserData.AppDefaultLanguage);
    }
  }
}
