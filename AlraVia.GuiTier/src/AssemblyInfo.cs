using System.Windows;

// The default styles of the custom controls (DigitTimePicker, EasyTimePicker) are in
// Themes/Generic.xaml of this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
