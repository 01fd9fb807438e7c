/// <summary>
/// Holds a key string and a value string behind get and set methods; both stay null until set.
/// </summary>
public sealed class KeyValueText
{
    private string keyText;
    private string valueText;
    public KeyValueText()
    {

    }
    public string GetKeyText()
    {
        return this.keyText;
    }
    public void SetKeyText(string text)
    {
        this.keyText = text;
    }
    public string GetValueText()
    {
        return this.valueText;
    }
    public void SetValueText(string text)
    {
        this.valueText = text;
    }
}
