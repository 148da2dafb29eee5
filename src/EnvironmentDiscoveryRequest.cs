using System;

namespace TELTATRO.Configuration.Core;

/// <summary>
/// Inputs for resolving an app's environment configuration at app start:
///   1. EnvironmentName (Dev, Staging, Prod) — names the local keyspace to read.
///   2. TenantCode — hostname-derived; "_platform" for 404/landing pages.
///   3. AppCode — declared by the placed frame.
///   4. App version — declared by the placed frame; drives the version-range match.
///   5. DeviceCode — optional device-specific overrides.
///   6. SharedGroups — optional shared platform bundles, resolved via the "@shared/&lt;group>" convention.
/// </summary>
public class EnvironmentDiscoveryRequest
{
	/// <summary>
	/// Application environment name (e.g. "Dev", "Staging", "Prod"). Names the local
	/// keyspace to read.
	/// </summary>
	public required string EnvironmentName { get; set; }

	/// <summary>
	/// Tenant code derived from the request hostname (e.g. "ACME" from acme.app.example).
	/// Use "_platform" for placed frames framing the 404/landing page.
	/// </summary>
	public required string TenantCode { get; set; }

	/// <summary>
	/// Application code (e.g. "ip", "payroll", "invest"). Declared by the placed frame.
	/// </summary>
	public required string AppCode { get; set; }

	/// <summary>
	/// Application version (e.g. "1.0.0"). Declared by the placed frame; drives the
	/// version-range filter on stored configuration.
	/// </summary>
	public required string AppVersion { get; set; }

	/// <summary>
	/// Device code for device-specific overrides. Optional.
	/// </summary>
	public string? DeviceCode { get; set; }

	/// <summary>
	/// Optional shared platform block bundles this frame's blocks depend on, by group.
	/// Group "admin" resolves the "@shared/admin" configuration artifact.
	/// Omitted, null, or empty = no shared platform artifacts.
	/// </summary>
	public string[]? SharedGroups { get; set; }

	/// <summary>
	/// Checks presence only. Whitespace values pass, and AppVersion is not parsed here. A malformed
	/// version later fails SupportsVersion whenever a bound is set, but is accepted when neither
	/// bound is set. DeviceCode and SharedGroups are optional and are not checked. TenantCode is
	/// not compared with "_platform" here.
	/// </summary>
	public void Validate()
	{
		if (string.IsNullOrEmpty(EnvironmentName))
			throw new ArgumentException("EnvironmentName is required.", nameof(EnvironmentName));
		if (string.IsNullOrEmpty(TenantCode))
			throw new ArgumentException("TenantCode is required.", nameof(TenantCode));
		if (string.IsNullOrEmpty(AppCode))
			throw new ArgumentException("AppCode is required.", nameof(AppCode));
		if (string.IsNullOrEmpty(AppVersion))
			throw new ArgumentException("AppVersion is required.", nameof(AppVersion));
	}
}
