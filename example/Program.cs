/*
 * Loads the configuration file named by the first argument, validates its identifier and prints
 * it, reports whether the version in the second argument is supported, then prints an indented
 * JSON copy.
 */
using System;
using System.IO;
using System.Text.Json;
using TELTATRO.Configuration.Core;

// Usage: dotnet run --project example -- <configuration.json> <app version>
var configuration = JsonSerializer.Deserialize<AppEnvironmentConfiguration>(File.ReadAllText(args[0]))!;
var identifier = configuration.AppEnvironmentConfigurationIdentifier;
try
{
    identifier.Validate();
}
catch (ArgumentException exception)
{
    Console.WriteLine(exception.Message);
    return 1;
}

Console.WriteLine(identifier);
Console.WriteLine($"Supports {args[1]}: {identifier.SupportsVersion(args[1])}");

// The copy constructor is what gets serialized, so this output shows what the copy carries over.
var copy = new AppEnvironmentConfiguration(configuration);
Console.WriteLine(JsonSerializer.Serialize(copy, new JsonSerializerOptions { WriteIndented = true }));
return 0;
