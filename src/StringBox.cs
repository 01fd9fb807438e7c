/// <summary>
/// Wraps one mutable string, empty unless given, and returns it unchanged from GetText and
/// ToString, null included.
/// </summary>
public sealed class StringBox
{
    private string text;
    public StringBox()
    {
        this.SetText(string.Empty);
    }
    public StringBox(string value)
    {
        this.SetText(value);
    }
    public string GetText()
    {
        return this.text;
    }
    public void SetText(string value)
    {
        this.text = value;
    }
    public override string ToString()
    {
        return this.GetText();
    }
}
