using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TELTATRO.Configuration.Core;

/// <summary>
/// A value too sensitive to ship inside a client-facing configuration section. On the wire a secret
/// reference is the object { "$secretRef": "&lt;secret path>" }.
/// <para>
/// Built-in reference slots (see SecretReferenceKeys):
///   "ServiceConfigurations[&lt;serviceName>].APIKey" → the service's API key.
///   "AuthConfiguration.AuthClientSecret" → AuthConfiguration.AuthClientSecret.
/// </para>
/// </summary>
[JsonConverter(typeof(SecretReferenceJsonConverter))]
public class SecretReference
{
	/// <summary>Secret store path, e.g. "AuthConfiguration.AuthClientSecret" or
	/// "ServiceConfigurations[expenses].APIKey".</summary>
	public string Path { get; set; } = string.Empty;

	/// <summary>
	/// Path stays empty, and Write emits such a reference as JSON null.
	/// </summary>
	public SecretReference() { }

	public SecretReference(string path)
	{
		Path = path;
	}

	public static SecretReference For(string path) => new SecretReference(path);

	/// <summary>
	/// Shows only the path, in the "$secretRef:&lt;path&gt;" form.
	/// </summary>
	public override string ToString() => "$secretRef:" + Path;
}

/// <summary>
/// Reads/writes SecretReference as the wire form { "$secretRef": "&lt;path>" } rather than a nested
/// {"Path": ...} object. A bare string is also accepted as the path.
/// </summary>
public class SecretReferenceJsonConverter : JsonConverter<SecretReference>
{
	public const string SecretRefPropertyName = "$secretRef";

	public override SecretReference? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		// A JSON null gives a null reference.
		if (reader.TokenType == JsonTokenType.Null) return null;

		// Bare string shorthand → path directly.
		if (reader.TokenType == JsonTokenType.String)
		{
			string? path = reader.GetString();
			// An empty string is treated the same as a missing reference.
			return string.IsNullOrEmpty(path) ? null : new SecretReference(path);
		}

		if (reader.TokenType != JsonTokenType.StartObject)
			throw new JsonException("Expected a string or an object with a '$secretRef' property for a SecretReference.");

		string? secretPath = null;
		while (reader.Read())
		{
			// Other values are consumed by Skip below, so a nested object's end never stops this
			// loop early.
			if (reader.TokenType == JsonTokenType.EndObject) break;
			if (reader.TokenType != JsonTokenType.PropertyName) continue;

			string property = reader.GetString() ?? string.Empty;
			// This moves to the value. GetString throws if "$secretRef" holds anything but a
			// string or null. Matching is case-insensitive, and if the property repeats, the last
			// one wins.
			reader.Read();
			if (string.Equals(property, SecretRefPropertyName, StringComparison.OrdinalIgnoreCase))
				secretPath = reader.GetString();
			else
				reader.Skip();
		}

		// A missing or empty "$secretRef" gives null, not an empty reference.
		return string.IsNullOrEmpty(secretPath) ? null : new SecretReference(secretPath);
	}

	public override void Write(Utf8JsonWriter writer, SecretReference? value, JsonSerializerOptions options)
	{
		// An empty path is written as null, so it reads back as a null reference.
		if (value == null || string.IsNullOrEmpty(value.Path))
		{
			writer.WriteNullValue();
			return;
		}

		writer.WriteStartObject();
		writer.WriteString(SecretRefPropertyName, value.Path);
		writer.WriteEndObject();
	}
}

/// <summary>
/// Well-known keys of AppEnvironmentConfiguration.SecretReferences.
/// </summary>
public static class SecretReferenceKeys
{
	public const string AuthClientSecret = "AuthConfiguration.AuthClientSecret";

	/// <summary>
	/// serviceName is inserted as given: "expenses" gives "ServiceConfigurations[expenses].APIKey".
	/// </summary>
	public static string ServiceAPIKey(string serviceName) => "ServiceConfigurations[" + serviceName + "].APIKey";
}
