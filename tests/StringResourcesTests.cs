/*
 * Checks that the Clear_Outputs label reads "Clear Outputs".
 */
using ScriptHost;
using Xunit;

public class StringResourcesTests
{
    [Fact]
    public void LabelComesFromTheEmbeddedResources()
    {
        Assert.Equal("Clear Outputs", StringResources.Clear_Outputs);
    }
}
