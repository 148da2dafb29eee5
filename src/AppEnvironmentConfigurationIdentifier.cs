using System;

namespace TELTATRO.Configuration.Core;

/// <summary>
/// Represents a key that uniquely identifies an application configuration.
/// </summary>
public class AppEnvironmentConfigurationIdentifier
{
    /// <summary>
    /// Only "Production" in any letter case counts; "Prod" does not.
    /// </summary>
    public bool IsProduction => string.Equals(EnvironmentName, "Production", StringComparison.OrdinalIgnoreCase);
    
    public required string EnvironmentName { get; set; }
    public required string TenantArea { get; set; }
    public required string AppCode { get; set; }
    
    /// <summary>
    /// The minimum app version this configuration supports (inclusive).
    /// Null means no lower bound.
    /// </summary>
    public string? MinSupportedVersion { get; set; }
    
    /// <summary>
    /// The maximum app version this configuration supports (inclusive).
    /// Null means no upper bound.
    /// </summary>
    public string? MaxSupportedVersion { get; set; }
    
    /// <summary>
    /// Checks only that the three key strings are present. Whitespace passes, and version bounds
    /// are not checked here.
    /// </summary>
    public void Validate()
    {
        if (string.IsNullOrEmpty(EnvironmentName))
            throw new ArgumentException("EnvironmentName is required.", nameof(EnvironmentName));
        if (string.IsNullOrEmpty(TenantArea))
            throw new ArgumentException("TenantArea is required.", nameof(TenantArea));
        if (string.IsNullOrEmpty(AppCode))
            throw new ArgumentException("AppCode is required.", nameof(AppCode));
    }
    
    /// <summary>
    /// Checks if the requested app version is supported by this configuration.
    /// </summary>
    /// <param name="requestedVersionString">The app version to check (e.g., "1.0.0").</param>
    /// <returns>True if the version is within the supported range; otherwise, false.</returns>
    public bool SupportsVersion(string requestedVersionString)
    {
        // If no version constraints are set, all versions are supported
        if (string.IsNullOrEmpty(MinSupportedVersion) && string.IsNullOrEmpty(MaxSupportedVersion))
        {
            // Empty strings count as unset here, the same as null.
            return true;
        }

        if (!AppVersion.TryParse(requestedVersionString, out AppVersion? requestedVersion))
        {
            return false; // Invalid version format
        }

        // Parse constraint versions
        AppVersion? minVersion = null;
        AppVersion? maxVersion = null;

        if (!string.IsNullOrEmpty(MinSupportedVersion))
        {
            if (!AppVersion.TryParse(MinSupportedVersion, out minVersion))
            {
                // An unparsable bound rejects every version rather than being ignored.
                return false; // Invalid min version in configuration
            }
        }

        if (!string.IsNullOrEmpty(MaxSupportedVersion))
        {
            if (!AppVersion.TryParse(MaxSupportedVersion, out maxVersion))
            {
                return false; // Invalid max version in configuration
            }
        }

        // Each bound is compared only to its own precision. With max "1.2", version "1.2.9" passes
        // because only major and minor are compared.
        return requestedVersion.IsInRange(minVersion, maxVersion);
    }
    
    public override string ToString()
    {
        string versionInfo = MinSupportedVersion == null && MaxSupportedVersion == null
            ? "(All versions)"
            : $"(Supported: {MinSupportedVersion ?? "*"} - {MaxSupportedVersion ?? "*"})";
        return $"{EnvironmentName}:{TenantArea}:{AppCode} {versionInfo}";
    }
}
