using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WordFilterTests
{
    [Fact]
    public void FilterMasksEveryCaseOfADirtyWordAndLeavesInnocentTextAlone()
    {
        // Title case and upper case both come out as the same three asterisks.
        Assert.Equal("*** ***", WordFilter.Filter("Fuck FUCK"));
        Assert.Equal("Hello world", WordFilter.Filter("Hello world"));
    }
}
