using Xunit;

public class KeyValueTextTests
{
    [Fact]
    public void PlaceholderUntilTheFirstRealTest()
    {
        Assert.NotNull(typeof(KeyValueText));
    }
}
