// Tells WPF that the generic theme dictionary (Themes/Generic.xaml) is in this assembly, so the
// ComponentResourceKey styles ImageView looks up can be found.
[assembly: global::System.Windows.ThemeInfo(global::System.Windows.ResourceDictionaryLocation.None, global::System.Windows.ResourceDictionaryLocation.SourceAssembly)]
