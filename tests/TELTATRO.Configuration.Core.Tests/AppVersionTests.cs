/*
 * Checks AppVersion parsing of one to four numeric parts and its comparison, which counts only as
 * many parts as the second version has, so a two-part bound such as 1.2 takes in every 1.2.x from
 * either end.
 */
using System;
using Xunit;

namespace TELTATRO.Configuration.Core.Tests;

public class AppVersionTests
{
    [Fact]
    public void PartialVersionsParseAndCompareAtTheBoundsPrecision()
    {
        Assert.Equal("1.2", AppVersion.Parse("1.2").ToString());
        Assert.True(AppVersion.TryParse("1.2.3.4", out AppVersion full));
        Assert.Equal("1.2.3.4", full.ToString());

        // 1.0.5 against 1.0 compares two parts and gives 0; swapped, 1.0 against 1.0.5 compares
        // three parts and comes out lower.
        Assert.Equal(0, AppVersion.Compare(AppVersion.Parse("1.0.5"), AppVersion.Parse("1.0")));
        Assert.True(AppVersion.Compare(AppVersion.Parse("1.0"), AppVersion.Parse("1.0.5")) < 0);

        AppVersion bound = AppVersion.Parse("1.2");
        Assert.True(AppVersion.Parse("1.2.0").IsInRange(bound, null));
        Assert.True(AppVersion.Parse("1.2.9").IsInRange(null, bound));
        Assert.False(AppVersion.Parse("1.1.9").IsInRange(bound, null));
        Assert.False(AppVersion.Parse("1.3").IsInRange(null, bound));
    }

    /// <summary>
    /// An empty string, a trailing dot, a sign and a fifth part must each fail TryParse, and Parse
    /// must throw ArgumentException for them.
    /// </summary>
    [Theory]
    [InlineData("")]
    [InlineData("1.")]
    [InlineData("-1")]
    [InlineData("1.2.3.4.5")]
    public void MalformedVersionsFailToParse(string text)
    {
        Assert.False(AppVersion.TryParse(text, out _));
        Assert.Throws<ArgumentException>(() => AppVersion.Parse(text));
    }
}
