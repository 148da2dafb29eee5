using System;

namespace TELTATRO.Configuration.Core;

/// <summary>
/// Fixed keyspace conventions for platform configurations.
/// </summary>
public static class PlatformConfigConventions
{
	/// <summary>
	/// Fixed keyspace under which every platform framing entry is keyed.
	/// </summary>
	public const string PlatformTenantCode = "_platform";

	/// <summary>
	/// Synthetic TenantArea recorded on a tenant-neutral artifact.
	/// Structurally identical to PlatformTenantCode but semantically distinct:
	/// this is an artifact content marker, not a keyspace-routing reservation.
	/// </summary>
	public const string PlatformTenantArea = "_platform";

	/// <summary>
	/// Leading segment of the AppCode of a shared-platform configuration.
	/// </summary>
	public const string SharedAppCodePrefix = "@shared/";

	/// <summary>
	/// Matching is case-insensitive, so "_PLATFORM" matches, and null returns false.
	/// PlatformTenantArea has the same value and would also match, although it is a content marker
	/// rather than a keyspace code.
	/// </summary>
	public static bool IsPlatformTenant(string? tenantCode) =>
		string.Equals(tenantCode, PlatformTenantCode, StringComparison.OrdinalIgnoreCase);

	/// <summary>
	/// Builds the stored AppCode for a shared-platform configuration group.
	/// </summary>
	public static string SharedAppCode(string sharedGroup) => SharedAppCodePrefix + (sharedGroup ?? string.Empty).Trim();
}
