namespace TELTATRO.Configuration.Core.Configuration;

/// <summary>
/// Represents the branding configuration for a tenant, including logo URL, color schemes, and style overrides.
/// </summary>
public class BrandConfiguration
{
    /// <summary>
    /// Gets or sets the URL to the tenant's logo image.
    /// </summary>
    public string? LogoURL { get; set; }

    /// <summary>
    /// Gets or sets the primary color (default) for the tenant's branding in hex format (e.g., "#FF5733").
    /// </summary>
    public string? Color1 { get; set; }

    /// <summary>
    /// Gets or sets the secondary color for the tenant's branding in hex format (e.g., "#33FF57").
    /// </summary>
    public string? Color2 { get; set; }

    /// <summary>
    /// Gets or sets the tertiary color for the tenant's branding in hex format (e.g., "#3357FF").
    /// </summary>
    public string? Color3 { get; set; }

    /// <summary>
    /// Gets or sets the quaternary color for the tenant's branding in hex format.
    /// </summary>
    public string? Color4 { get; set; }
    
    /// <summary>
    /// Gets or sets any additional style overrides or CSS for the tenant's branding.
    /// </summary>
    public string? StyleOverrides { get; set; }
}
