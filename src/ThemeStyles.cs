/*
 * Declares plain data holders for a WPF theme and related settings: a large struct of numbered
 * colours, two colour arrays and 27 font triples, smaller structs that group a font or a palette
 * on their own, three static string-to-integer tables, an eight-string record, two event delegate
 * types and a four-value enum. None of these types has behaviour. Every member is a public or
 * internal field, so callers read and write them directly, and any consistency between fields is
 * up to them.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

/// <summary>
/// Because this is a struct, assigning it copies every colour, size and format by value. Palette1,
/// Palette2, each FontFamily and each Decorations collection are references, though, so a copy
/// still shares those objects with the original. In default(ThemeStyles) every colour has all four
/// channels at zero, every size is 0 and the reference fields are null.
/// </summary>
public struct ThemeStyles
{
	public Color Color1;

	public Color Color2;

	public Color Color3;

	public Color Color4;

	public Color Color5;

	public Color Color6;

	public Color Color7;

	public Color Color8;

	public Color Color9;

	public Color Color10;

	public Color Color11;

	public Color Color12;

	public Color Color13;

	public Color Color14;

	public Color Color15;

	public Color Color16;

	public Color Color17;

	public Color Color18;

	public Color Color19;

	public Color Color20;

	public Color Color21;

	public Color Color22;

	public Color Color23;

	public Color Color24;

	public Color Color25;

	public Color Color26;

	public Color Color27;

	public Color Color28;

	public Color Color29;

	public Color Color30;

	public Color Color31;

	public Color Color32;

	/// <summary>
	/// The type does not fix the array length, and an unassigned palette is null rather than empty,
	/// so check it before indexing.
	/// </summary>
	public Color[] Palette1;

	public Color[] Palette2;

	public Color Color33;

	public Color Color34;

	public Color Color35;

	public Color Color36;

	public Color Color37;

	public Color Color38;

	public Color Color39;

	public Color Color40;

	public Color Color41;

	public Color Color42;

	public Color Color43;

	public Color Color44;

	public Color Color45;

	public Color Color46;

	public Color Color47;

	public Color Color48;

	public Color Color49;

	public Color Color50;

	public Color Color51;

	public Color Color52;

	public Color Color53;

	public Color Color54;

	public Color Color55;

	public Color Color56;

	public Color Color57;

	public Color Color58;

	public Color Color59;

	public Color Color60;

	public Color Color61;

	/// <summary>
	/// Each font is described by three consecutive fields with the same number: family, size and
	/// TextFormat. This is the same shape as FontSetting, but no code converts between the two.
	/// </summary>
	public FontFamily Font1Family;

	public double Font1Size;

	public TextFormat Font1Format;

	public FontFamily Font2Family;

	public double Font2Size;

	public TextFormat Font2Format;

	public FontFamily Font3Family;

	public double Font3Size;

	public TextFormat Font3Format;

	public FontFamily Font4Family;

	public double Font4Size;

	public TextFormat Font4Format;

	public FontFamily Font5Family;

	public double Font5Size;

	public TextFormat Font5Format;

	public FontFamily Font6Family;

	public double Font6Size;

	public TextFormat Font6Format;

	public FontFamily Font7Family;

	public double Font7Size;

	public TextFormat Font7Format;

	public FontFamily Font8Family;

	public double Font8Size;

	public TextFormat Font8Format;

	public FontFamily Font9Family;

	public double Font9Size;

	public TextFormat Font9Format;

	public FontFamily Font10Family;

	public double Font10Size;

	public TextFormat Font10Format;

	public FontFamily Font11Family;

	public double Font11Size;

	public TextFormat Font11Format;

	public FontFamily Font12Family;

	public double Font12Size;

	public TextFormat Font12Format;

	public FontFamily Font13Family;

	public double Font13Size;

	public TextFormat Font13Format;

	public FontFamily Font14Family;

	public double Font14Size;

	public TextFormat Font14Format;

	public FontFamily Font15Family;

	public double Font15Size;

	public TextFormat Font15Format;

	public FontFamily Font16Family;

	public double Font16Size;

	public TextFormat Font16Format;

	public FontFamily Font17Family;

	public double Font17Size;

	public TextFormat Font17Format;

	public FontFamily Font18Family;

	public double Font18Size;

	public TextFormat Font18Format;

	public FontFamily Font19Family;

	public double Font19Size;

	public TextFormat Font19Format;

	public FontFamily Font20Family;

	public double Font20Size;

	public TextFormat Font20Format;

	public FontFamily Font21Family;

	public double Font21Size;

	public TextFormat Font21Format;

	public FontFamily Font22Family;

	public double Font22Size;

	public TextFormat Font22Format;

	public FontFamily Font23Family;

	public double Font23Size;

	public TextFormat Font23Format;

	public FontFamily Font24Family;

	public double Font24Size;

	public TextFormat Font24Format;

	public FontFamily Font25Family;

	public double Font25Size;

	public TextFormat Font25Format;

	public FontFamily Font26Family;

	public double Font26Size;

	public TextFormat Font26Format;

	public FontFamily Font27Family;

	public double Font27Size;

	public TextFormat Font27Format;
}
/// <summary>
/// Groups the style, weight and decorations applied to text. Decorations is null until set, which
/// is not the same as an empty collection.
/// </summary>
public struct TextFormat
{
	public FontStyle Style;

	public FontWeight Weight;

	public TextDecorationCollection Decorations;
}
public struct ColorPalette
{
	public Color[] Colors;
}
public struct FontSetting
{
	public FontFamily Family;

	public double Size;

	public TextFormat Format;
}
/// <summary>
/// The three dictionaries are static and have no initializer, so each stays null until assigned.
/// Once assigned, they are shared by all code in the assembly.
/// </summary>
internal sealed class LookupTables
{
	internal static Dictionary<string, int> Table1;

	internal static Dictionary<string, int> Table2;

	internal static Dictionary<string, int> Table3;
}
/// <summary>
/// All eight strings are null in a default instance, so callers must handle null as well as empty
/// text.
/// </summary>
public struct ReportInfo
{
	public string Field1;

	public string Field2;

	public string Field3;

	public string Field4;

	public string Field5;

	public string Field6;

	public string Field7;

	public string Field8;
}
/// <summary>
/// Both delegates follow the standard sender-plus-arguments event shape, and each is bound to its
/// own argument type.
/// </summary>
public delegate void ValueChangedHandler(object sender, PageSizeEventArgs e);
public delegate void ItemChangedHandler(object sender, LabelDragArgs e);
namespace SolvoTix
{
	/// <summary>
	/// The values are implicit: Male is 0, Female 1, Both 2 and All 3. So
	/// default(ResearchGenderEnum) is Male, and reordering the members changes any stored or cast
	/// numbers.
	/// </summary>
	public enum ResearchGenderEnum
	{
		Male,
		Female,
		Both,
		All
	}
}
