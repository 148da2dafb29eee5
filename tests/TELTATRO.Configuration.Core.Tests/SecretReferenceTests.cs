/*
 * Checks that SecretReference reads an object with a $secretRef member, skipping other members, or
 * a bare string, and that it writes the object form.
 */
using System.Text.Json;
using Xunit;

namespace TELTATRO.Configuration.Core.Tests;

public class SecretReferenceTests
{
    private static SecretReference? Read(string json) => JsonSerializer.Deserialize<SecretReference>(json);

    [Fact]
    public void SecretReferenceReadsObjectOrStringAndWritesObject()
    {
        Assert.Equal("acme/key", Read("""{ "other": { "x": 1 }, "$secretRef": "acme/key" }""")!.Path);
        Assert.Equal("acme/key", Read("\"acme/key\"")!.Path);
        Assert.Equal("""{"$secretRef":"acme/key"}""", JsonSerializer.Serialize(SecretReference.For("acme/key")));
        Assert.Equal("ServiceConfigurations[expenses].APIKey", SecretReferenceKeys.ServiceAPIKey("expenses"));
    }

    [Fact]
    public void MissingOrMalformedSecretReferences()
    {
        // JSON null, an empty string and an object with no $secretRef member give null, a number
        // throws, and a reference with no path is written as null.
        Assert.Null(Read("null"));
        Assert.Null(Read("\"\""));
        Assert.Null(Read("""{ "path": "acme/key" }"""));
        Assert.Throws<JsonException>(() => Read("42"));
        Assert.Equal("null", JsonSerializer.Serialize(new SecretReference()));
    }
}
