namespace TELTATRO.Configuration.Core.Configuration;

/// <summary>
/// All members are nullable with no defaults. They are virtual so derived types can override them.
/// </summary>
public class AuthProviderMetadata
{
    /// <summary>The base URL of the AuthProvider.</summary>
    public virtual string? BaseURL { get; set; }
    /// <summary>The name of the AuthProvider organization/project, e.g. "ip-web"</summary>
    public virtual string? RealmName { get; set; }
    /// <summary>A hint about which organization this AuthProvider is capable of supporting.</summary>
    public virtual string? OrganizationHint { get; set; }
}
