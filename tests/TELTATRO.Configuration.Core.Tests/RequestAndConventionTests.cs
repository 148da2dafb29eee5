/*
 * Covers Validate on the discovery request, the conventions for the platform tenant and shared app
 * codes, and the sign-in endpoints that AuthConfiguration builds from its authority.
 */
using System;
using TELTATRO.Configuration.Core.Configuration;
using Xunit;

namespace TELTATRO.Configuration.Core.Tests;

public class RequestAndConventionTests
{
    [Fact]
    public void DiscoveryRequestValidateNamesTheEmptyField()
    {
        var request = new EnvironmentDiscoveryRequest
        {
            EnvironmentName = "Dev",
            TenantCode = "ACME",
            AppCode = "payroll",
            AppVersion = "1.2.3",
        };
        request.Validate();

        request.AppVersion = "";
        // Validate throws ArgumentException with the empty field named in ParamName.
        var error = Assert.Throws<ArgumentException>(request.Validate);
        Assert.Equal("AppVersion", error.ParamName);
    }

    [Fact]
    public void PlatformTenantAndSharedAppCode()
    {
        Assert.True(PlatformConfigConventions.IsPlatformTenant("_PLATFORM"));
        Assert.False(PlatformConfigConventions.IsPlatformTenant("ACME"));
        // Null is allowed and is just not the platform tenant.
        Assert.False(PlatformConfigConventions.IsPlatformTenant(null));
        // SharedAppCode trims the code before adding the @shared/ prefix.
        Assert.Equal("@shared/admin", PlatformConfigConventions.SharedAppCode(" admin "));
    }

    [Fact]
    public void SignInEndpointsComeFromAuthority()
    {
        // The authority ends in a slash, yet each endpoint has only one slash before its path, so
        // the trailing slash is dealt with when the path is joined.
        var auth = new AuthConfiguration { Authority = "https://auth.example/realms/acme/" };
        Assert.Equal("https://auth.example/realms/acme/.well-known/openid-configuration", auth.WellKnownEndpoint);
        Assert.Equal("https://auth.example/realms/acme/protocol/openid-connect/token", auth.TokenEndpoint);
        Assert.Equal("https://auth.example/realms/acme/protocol/openid-connect/userinfo", auth.UserInfoEndpoint);
        Assert.Equal("https://auth.example/realms/acme/protocol/openid-connect/logout", auth.EndSessionEndpoint);

        // Without an authority every endpoint is an empty string, not null.
        auth.Authority = null;
        Assert.All(new[] { auth.WellKnownEndpoint, auth.TokenEndpoint, auth.UserInfoEndpoint, auth.EndSessionEndpoint },
            endpoint => Assert.Equal(string.Empty, endpoint));
    }
}
