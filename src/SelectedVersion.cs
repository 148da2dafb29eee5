using System.Text.Json.Serialization;

namespace TELTATRO.Configuration.Core;

/// <summary>
/// Configuration combinations of folded Blicks including
/// platform, tenant template, tenant theme, and user preferences.
/// </summary>
public record SelectedVersion
{
	/// <summary>
	/// JSON names come from these attributes. Both values are empty strings when absent.
	/// </summary>
	[JsonPropertyName("id")]
	public string BlickID { get; set; } = string.Empty;

	[JsonPropertyName("packageVersion")]
	public string PackageVersion { get; set; } = string.Empty;
}
