/*
 * Holds up to seven text segments read from a string of code//value entries separated by a
 * two-backslash separator. Parse resets every segment, keeps the whole input in RawText and fills
 * the first three segments from entries whose codes match the first three entries of
 * AppState.MarriageCodeList. Serialize writes those three back in the same order. The other four
 * segments are always reset by Parse and never written by Serialize.
 */
#pragma warning disable 1591

public struct PathSpec {
	
	public PathSpec(int data)
	{
		// A struct created with default leaves every field null; this constructor gives empty
		// strings instead.
		this.FirstSegment = string.Empty;
		this.SecondSegment = string.Empty;
		this.ThirdSegment = string.Empty;
		this.FourthSegment = string.Empty;
		this.FifthSegment = string.Empty;
		this.SixthSegment = string.Empty;
		this.SeventhSegment = string.Empty;
		this.RawText = string.Empty;
		
	}
	
	public void Parse(string value)
	{
		this.FirstSegment = string.Empty;
		this.SecondSegment = string.Empty;
		this.ThirdSegment = string.Empty;
		this.FourthSegment = string.Empty;
		this.FifthSegment = string.Empty;
		this.SixthSegment = string.Empty;
		this.SeventhSegment = string.Empty;
		this.RawText = value;
		string[] separator = new string[]{"\\\\"};
		// A null value throws here. Parse changes the struct it runs on, so calling it on a copy,
		// such as one returned by a property, leaves the original unchanged.
		string[] entries = value.Split(separator, global::System.StringSplitOptions.None);

		for (int i = 0; i < entries.Length; i++)
		{
			string entry = entries[i];
			string[] separator2 = new string[]{"//"};
			string[] parts = entry.Split(separator2, global::System.StringSplitOptions.None);
			string code = parts[0];
			string segment = "";
			if (parts.Length > 1)
			{
				// Text after a second // is dropped: with a matching code c, the entry c//a//b
				// yields a.
				segment = parts[1];
			}
			if (code == global::AppState.MarriageCodeList[0])
			{
				this.FirstSegment = segment;
			}
			else if (code == global::AppState.MarriageCodeList[1])
			{
				this.SecondSegment = segment;
			}
			else if (code == global::AppState.MarriageCodeList[2])
			{
				this.ThirdSegment = segment;
			}
		}
	}
	
	public string Serialize()
	{
		string text = "";
		if (this.FirstSegment != "")
		{
			text = string.Concat(new string[]
			                     {
			                     	text,
			                     	"\\\\",
			                     	global::AppState.MarriageCodeList[0],
			                     	"//",
			                     	this.FirstSegment
			                     });
		}
		if (this.SecondSegment != "")
		{
			text = string.Concat(new string[]
			                     {
			                     	text,
			                     	"\\\\",
			                     	global::AppState.MarriageCodeList[1],
			                     	"//",
			                     	this.SecondSegment
			                     });
		}
		if (this.ThirdSegment != "")
		{
			text = string.Concat(new string[]
			                     {
			                     	text,
			                     	"\\\\",
			                     	global::AppState.MarriageCodeList[2],
			                     	"//",
			                     	this.ThirdSegment
			                     });
		}
		return text;
	}

	public string FirstSegment;
	
	public string SecondSegment;
	
	public string ThirdSegment;
	
	public string FourthSegment;
	
	public string FifthSegment;
	
	public string SixthSegment;
	
	public string SeventhSegment;
	
	public string RawText;
}
