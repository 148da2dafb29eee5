/*
 * Checks the identifier's supported-version range, its production flag, its text form and
 * Validate, using a helper that builds a production identifier with the given bounds.
 */
using System;
using Xunit;

namespace TELTATRO.Configuration.Core.Tests;

public class IdentifierTests
{
    private static AppEnvironmentConfigurationIdentifier Identifier(string? min, string? max) => new()
    {
        EnvironmentName = "production",
        TenantArea = "ACME",
        AppCode = "payroll",
        MinSupportedVersion = min,
        MaxSupportedVersion = max,
    };

    [Fact]
    public void IdentifierChecksItsVersionRangeKeysAndEnvironment()
    {
        var identifier = Identifier("1.0", "1.2");
        // With bounds 1.0 and 1.2, 1.2.3 is inside because the upper bound compares only two
        // parts, while 0.9 and 1.3 fall outside.
        Assert.True(identifier.SupportsVersion("1.2.3"));
        Assert.False(identifier.SupportsVersion("0.9"));
        Assert.False(identifier.SupportsVersion("1.3"));
        Assert.True(identifier.IsProduction);
        Assert.Equal("production:ACME:payroll (Supported: 1.0 - 1.2)", identifier.ToString());

        identifier.Validate();
        identifier.TenantArea = "";
        // Validate reports the empty field through ParamName, here TenantArea.
        var error = Assert.Throws<ArgumentException>(identifier.Validate);
        Assert.Equal("TenantArea", error.ParamName);

        // Prod is not taken as production.
        identifier.EnvironmentName = "Prod";
        Assert.False(identifier.IsProduction);
    }

    [Fact]
    public void VersionRuleWithoutBoundsWithBadBoundAndWithBadVersion()
    {
        // With no bounds, any text is supported, even text that doesn't parse; once a bound is
        // set, an unparsable bound or version gives false instead of an exception.
        Assert.True(Identifier(null, null).SupportsVersion("not a version"));
        Assert.Equal("production:ACME:payroll (All versions)", Identifier(null, null).ToString());
        Assert.False(Identifier("1.x", null).SupportsVersion("1.0"));
        Assert.False(Identifier(null, "2").SupportsVersion("not a version"));
    }
}
