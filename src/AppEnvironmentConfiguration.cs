using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using TELTATRO.Common.Configuration;
using TELTATRO.Configuration.Core.Configuration;

namespace TELTATRO.Configuration.Core;

/// <summary>
/// Represents the merged configuration for a specific application environment, tenant instance, and app code.
/// </summary>
public class AppEnvironmentConfiguration
{
    /// <summary>
    /// Callers using this constructor must set AppEnvironmentConfigurationIdentifier in an object
    /// initializer, since it is required.
    /// </summary>
    public AppEnvironmentConfiguration()
    {
    }

    /// <summary>
    /// SetsRequiredMembers lets the copy constructor be called without an initializer, on the
    /// promise that it sets every required member.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    public AppEnvironmentConfiguration(AppEnvironmentConfiguration source)
    {

        // The identifier, branding, style URLs, Blicks, Blocks and secret references are assigned
        // by reference, so mutating them through the copy also changes the source.
        AppEnvironmentConfigurationIdentifier = source.AppEnvironmentConfigurationIdentifier;

        IsDebugMode = source.IsDebugMode;
        BrandConfiguration = source.BrandConfiguration;
        DynamicStyleURLs = source.DynamicStyleURLs;
        Blicks = source.Blicks;
        Blocks = source.Blocks;
        SecretReferences = source.SecretReferences;

        // Deep clone, so that changes to the copy do not affect the source.
        ServiceConfigurations = source.ServiceConfigurations == null ? null
            : JsonSerializer.Deserialize<ServiceConfiguration[]>(
                JsonSerializer.Serialize(source.ServiceConfigurations));
        // The round trip serializes as the declared AuthConfiguration type, so the copy is always
        // a plain AuthConfiguration and properties of a derived type are dropped.
        AuthConfiguration = source.AuthConfiguration == null ? null
            : JsonSerializer.Deserialize<AuthConfiguration>(
                JsonSerializer.Serialize(source.AuthConfiguration));
        // Clone makes each element independent of the source's JsonDocument. The new dictionary
        // uses the default key comparer, whatever comparer the source used.
        Sections = source.Sections == null ? null
            : source.Sections.ToDictionary(entry => entry.Key, entry => entry.Value.Clone());
    }

    /// <summary>
    /// Identifier for this environment configuration, including environment name, tenant area, and app code.
    /// </summary>
    public required AppEnvironmentConfigurationIdentifier AppEnvironmentConfigurationIdentifier { get; set; }

    /// <summary>
    /// Whether this environment allows a "debug mode" banner and controls.
    /// </summary>
    public bool IsDebugMode { get; set; } = false;

    /// <summary>
    /// Branding configuration for the tenant, including logo, colors, and styles.
    /// </summary>
    public BrandConfiguration? BrandConfiguration { get; set; }

    /// <summary>
    /// Any remote servers that need to use the same authentication tokens as the Web server.
    /// </summary>
    public ServiceConfiguration[]? ServiceConfigurations { get; set; }

    /// <summary>
    /// Configuration for authenticating users and accessing protected resources.
    /// </summary>
    public AuthConfiguration? AuthConfiguration { get; set; }

    /// <summary>
    /// CSS URLs that the application can load at startup.
    /// </summary>
    public string[]? DynamicStyleURLs { get; set; }

    /// <summary>
    /// Currently supported combination of block versions.
    /// </summary>
    public List<SelectedVersion>? Blicks { get; set; }

    /// <summary>
    /// Versioned Blocks that this app requires. Blicks (selected versions) are resolved based on this list.
    /// </summary>
    public List<RequiredBlock>? Blocks { get; set; }

    /// <summary>
    /// Secret references keyed by a logical configuration property name
    /// (e.g. "ServiceConfigurations[expenses].APIKey", "AuthConfiguration.AuthClientSecret").
    /// </summary>
    public Dictionary<string, SecretReference>? SecretReferences { get; set; }

    /// <summary>
    /// Arbitrary named configuration sections defined by the tenant (e.g. Billing, HR, Insurance configuration).
    /// </summary>
    public Dictionary<string, JsonElement>? Sections { get; set; }
}
