namespace TELTATRO.Configuration.Core.Configuration;

/// <summary>
/// Sign-in and token settings. Members are virtual so derived types can override them.
/// </summary>
public class AuthConfiguration
{
    public virtual string? AuthClientID { get; set; }
    /// <summary>
    /// SecretReferenceKeys.AuthClientSecret is the SecretReferences key that names this value.
    /// </summary>
    public virtual string? AuthClientSecret { get; set; }
    public virtual string? AuthClientType { get; set; }
    public virtual string? Authority { get; set; }
    public virtual string? AuthScopes { get; set; }


    public virtual string? AuthRedirectURI { get; set; }
    /// <summary>Appended to the server to allow this Microsoft.AspNetCore.Authentication.OAuth.OAuthHandler to own that path.</summary>
    public virtual string? AuthCallbackPath { get; set; }
    public virtual string? AuthPostLogoutRedirectURI { get; set; }
    public virtual string? AuthSilentRefreshURI { get; set; }

    public virtual string? IdentityAPIURL { get; set; }
    /// <summary>The authentication API URL for validating whether the current session is still authorized.</summary>
    public virtual string? DeviceAuthAPIURL { get; set; }

    /// <summary>Non-secret hint forwarded to the authority — a connection/sign-in option
    /// (e.g. Auth0's "connection"). Peer of AuthScopes and ProviderMetadata, not inside it.
    /// Secrets (client id/secret, refresh tokens) belong in the secret store as
    /// $secretRef entries, never in this configuration file.</summary>
    public virtual string? ProviderHint { get; set; }
    public virtual AuthProviderMetadata? ProviderMetadata { get; set; }

    /// <summary>
    /// These are derived from Authority with trailing slashes trimmed, and are empty when Authority
    /// is null or empty. For example, Authority "A/" gives TokenEndpoint
    /// "A/protocol/openid-connect/token". They are get-only and are not read back from JSON.
    /// </summary>
    public string WellKnownEndpoint => string.IsNullOrEmpty(Authority) ? string.Empty : $"{Authority.TrimEnd('/')}/.well-known/openid-configuration";
    public string TokenEndpoint => string.IsNullOrEmpty(Authority) ? string.Empty : $"{Authority.TrimEnd('/')}/protocol/openid-connect/token";
    public string UserInfoEndpoint => string.IsNullOrEmpty(Authority) ? string.Empty : $"{Authority.TrimEnd('/')}/protocol/openid-connect/userinfo";
    public string EndSessionEndpoint => string.IsNullOrEmpty(Authority) ? string.Empty : $"{Authority.TrimEnd('/')}/protocol/openid-connect/logout";
}
