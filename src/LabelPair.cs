/*
 * Stores two strings, a primary and a secondary text; the fields are public, so direct field
 * access and the get and set methods reach the same storage.
 */
#pragma warning disable 1591

public sealed class LabelPair
{
    public string primaryText;

    public string secondaryText;

    public string GetPrimaryText()
    {
        return this.primaryText;
    }

    public void SetPrimaryText(string value)
    {
        this.primaryText = value;
    }

    public string GetSecondaryText()
    {
        return this.secondaryText;
    }

    public void SetSecondaryText(string value)
    {
        this.secondaryText = value;
    }
}
