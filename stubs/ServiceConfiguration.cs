// Stand-in for ServiceConfiguration from the maker's shared library (TELTATRO.Common), which can't
// be had. It holds only the members that this library names.
namespace TELTATRO.Common.Configuration;

/// <summary>
/// A remote server that uses the same authentication tokens as the Web server.
/// </summary>
public class ServiceConfiguration
{
    /// <summary>
    /// Gets or sets the service's name, as used in the "ServiceConfigurations[&lt;serviceName>].APIKey" secret slot.
    /// </summary>
    public string? ServiceName { get; set; }

    /// <summary>
    /// Gets or sets the service's API key.
    /// </summary>
    public string? APIKey { get; set; }
}
