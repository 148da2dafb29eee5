using System.Text.Json.Serialization;

namespace TELTATRO.Configuration.Core;

/// <summary>
/// A versioned block that an app requires.
/// </summary>
public record RequiredBlock
{
	/// <summary>
	/// JSON names are fixed by these attributes, whatever naming policy the serializer options set.
	/// </summary>
	[JsonPropertyName("id")]
	public string BlockID { get; set; } = string.Empty;

	/// <summary>
	/// A missing "repoURL" leaves an empty string, not null. As a record, equality compares every
	/// property.
	/// </summary>
	[JsonPropertyName("repoURL")]
	public string RepoURL { get; set; } = string.Empty;

	[JsonPropertyName("projectPath")]
	public string? ProjectPath { get; set; }

	[JsonPropertyName("version")]
	public string? Version { get; set; }

	/// <summary>
	/// Marks a block from the platform's shared source, merged into a frame's
	/// required blocks alongside the frame's own.
	/// </summary>
	[JsonPropertyName("sharedPlatformBlock")]
	public bool IsSharedPlatformBlock { get; set; }

	/// <summary>The block's namespace, supplied alongside RepoURL/ProjectPath/Version.</summary>
	[JsonPropertyName("namespace")]
	public string? Namespace { get; set; }
}
