/*
 * Reads a sample configuration that fills every section through System.Text.Json, checks each
 * part, then writes it and reads it back to see that the parts survive. It also expects JSON with
 * no identifier to be rejected, and the copy constructor to give the copy its own services, auth
 * settings and sections.
 */
using System.Text.Json;
using Xunit;

namespace TELTATRO.Configuration.Core.Tests;

public class ConfigurationJsonTests
{
    /// <summary>
    /// The Blick and Block entries use lower-case keys such as id and packageVersion, and the
    /// secret uses the $secretRef object form, so those types must map these JSON names for the
    /// reads to succeed.
    /// </summary>
    private const string Json = """
        {
          "AppEnvironmentConfigurationIdentifier": { "EnvironmentName": "Dev", "TenantArea": "ACME", "AppCode": "payroll", "MinSupportedVersion": "1.0" },
          "IsDebugMode": true,
          "BrandConfiguration": { "LogoURL": "logo.svg", "Color1": "#FF5733" },
          "ServiceConfigurations": [ { "ServiceName": "expenses" } ],
          "AuthConfiguration": { "Authority": "https://auth.example", "ProviderMetadata": { "RealmName": "acme" } },
          "DynamicStyleURLs": [ "theme.css" ],
          "Blicks": [ { "id": "ui", "packageVersion": "1.2.0" } ],
          "Blocks": [ { "id": "ui", "repoURL": "https://git.example/ui.git", "sharedPlatformBlock": true, "namespace": "acme" } ],
          "SecretReferences": { "ServiceConfigurations[expenses].APIKey": { "$secretRef": "acme/expenses" } },
          "Sections": { "Billing": { "Currency": "EUR" } }
        }
        """;

    private static AppEnvironmentConfiguration Read(string json) =>
        JsonSerializer.Deserialize<AppEnvironmentConfiguration>(json)!;

    [Fact]
    public void ConfigurationReadsEveryPartAndWritesItBack()
    {
        var configuration = Read(Json);
        Assert.Equal("payroll", configuration.AppEnvironmentConfigurationIdentifier.AppCode);
        Assert.True(configuration.IsDebugMode);
        Assert.Equal("#FF5733", configuration.BrandConfiguration!.Color1);
        Assert.Equal("expenses", configuration.ServiceConfigurations![0].ServiceName);
        Assert.Equal("acme", configuration.AuthConfiguration!.ProviderMetadata!.RealmName);
        Assert.Equal(["theme.css"], configuration.DynamicStyleURLs!);
        // These entries are compared by value, so SelectedVersion and RequiredBlock need value
        // equality for the asserts to pass.
        Assert.Equal(new SelectedVersion { BlickID = "ui", PackageVersion = "1.2.0" }, configuration.Blicks![0]);
        Assert.Equal(new RequiredBlock { BlockID = "ui", RepoURL = "https://git.example/ui.git", IsSharedPlatformBlock = true, Namespace = "acme" },
            configuration.Blocks![0]);
        // ServiceAPIKey must build exactly the dictionary key written in the JSON,
        // ServiceConfigurations[expenses].APIKey.
        Assert.Equal("acme/expenses", configuration.SecretReferences![SecretReferenceKeys.ServiceAPIKey("expenses")].Path);
        // Section values are raw JsonElement, so nested settings are read with GetProperty instead
        // of typed members.
        Assert.Equal("EUR", configuration.Sections!["Billing"].GetProperty("Currency").GetString());

        // Reading back what was written checks the write side: the secret reference must be
        // written in a form the reader accepts, and the section element must be written unchanged.
        var again = Read(JsonSerializer.Serialize(configuration));
        Assert.Equal("1.0", again.AppEnvironmentConfigurationIdentifier.MinSupportedVersion);
        Assert.Equal(configuration.Blocks, again.Blocks);
        Assert.Equal("acme/expenses", again.SecretReferences!["ServiceConfigurations[expenses].APIKey"].Path);
        Assert.Equal("EUR", again.Sections!["Billing"].GetProperty("Currency").GetString());
    }

    [Fact]
    public void ConfigurationWithoutIdentifierIsRejected()
    {
        // The identifier is required, so its absence must throw JsonException instead of leaving a
        // null identifier.
        Assert.Throws<JsonException>(() => Read("""{ "IsDebugMode": true }"""));
    }

    [Fact]
    public void CopyOwnsServicesAuthAndSections()
    {
        var source = Read(Json);
        AppEnvironmentConfiguration copy;
        // The document is disposed before the copy's section is read, and an element from a
        // disposed JsonDocument can't be read, so the copy must hold its own clone of the element.
        using (var document = JsonDocument.Parse("""{ "Currency": "EUR" }"""))
        {
            source.Sections = new() { ["Billing"] = document.RootElement };
            copy = new AppEnvironmentConfiguration(source);
        }
        Assert.Equal("EUR", copy.Sections!["Billing"].GetProperty("Currency").GetString());

        // Changing the copy's API key, authority and section map must leave the source as it was,
        // which shows the copy made new objects instead of sharing references.
        copy.ServiceConfigurations![0].APIKey = "changed";
        copy.AuthConfiguration!.Authority = "https://other.example";
        copy.Sections.Remove("Billing");
        Assert.Null(source.ServiceConfigurations![0].APIKey);
        Assert.Equal("https://auth.example", source.AuthConfiguration!.Authority);
        Assert.True(source.Sections.ContainsKey("Billing"));
    }
}
