using System;

namespace TELTATRO.Configuration.Core;

/// <summary>
/// Represents an app version with support for partial versions (major, major.minor, major.minor.build, major.minor.build.revision).
/// </summary>
public class AppVersion
{
    public int Major { get; }
    public int Minor { get; }
    public int Build { get; }
    public int Revision { get; }
    public int SegmentCount { get; } // Number of segments present (1, 2, 3, or 4)

    /// <summary>
    /// SegmentCount is 0 here. As the second argument of Compare, such a value compares equal to
    /// anything.
    /// </summary>
    public AppVersion()
        : this(0, 0, 0, 0, 0)
    {        
    }

    public AppVersion(int major, int minor, int build, int revision, int segmentCount)
    {
        Major = major;
        Minor = minor;
        Build = build;
        Revision = revision;
        SegmentCount = segmentCount;
    }

    /// <summary>
    /// Parses a version string into an AppVersion.
    /// </summary>
    /// <param name="versionString">Version string (e.g., "1", "1.0", "1.0.0", "1.0.0.0")</param>
    /// <returns>AppVersion instance</returns>
    /// <exception cref="ArgumentException">Thrown when version string is invalid</exception>
    public static AppVersion Parse(string versionString)
    {
        if (TryParse(versionString, out AppVersion? version))
        {
            return version;
        }

        throw new ArgumentException($"Invalid version format: {versionString}");
    }

    /// <summary>
    /// Tries to parse a version string into an AppVersion.
    /// </summary>
    public static bool TryParse(string versionString, out AppVersion version)
    {
        // On failure, version is still assigned this zero value, never null.
        version = new AppVersion();

        if (string.IsNullOrWhiteSpace(versionString))
        {
            return false;
        }

        // Split keeps empty parts, so "1." and "1..2" fail at int.TryParse below.
        string[] parts = versionString.Split('.');
        if (parts.Length == 0 || parts.Length > 4)
        {
            return false;
        }

        int[] values = new int[4] { 0, 0, 0, 0 };

        for (int i = 0; i < parts.Length; i++)
        {
            // int.TryParse also accepts surrounding whitespace and a leading sign, so " 1" and
            // "+1" parse. Negative values are rejected.
            if (!int.TryParse(parts[i], out int value) || value < 0)
            {
                return false;
            }

            values[i] = value;
        }

        // Omitted segments are stored as 0. SegmentCount records how many were actually given.
        version = new AppVersion(values[0], values[1], values[2], values[3], parts.Length);
        return true;
    }

    /// <summary>
    /// Compares this version to another, respecting partial version semantics.
    /// E.g., v1.0 compared to v1.0.5 treats omitted segments as 0.
    /// </summary>
    public static int Compare(AppVersion v1, AppVersion v2)
    {
        // Compare only the segments that are present in the "target" version (v2)
        // Leading segments in v2 take priority
        int minSegments = v2.SegmentCount;
        // The comparison is not symmetric. Compare(1.0.5, 1.0) is 0, but Compare(1.0, 1.0.5) is
        // negative.
        if (minSegments >= 1 && v1.Major != v2.Major)
            return v1.Major.CompareTo(v2.Major);

        if (minSegments >= 2 && v1.Minor != v2.Minor)
            return v1.Minor.CompareTo(v2.Minor);

        if (minSegments >= 3 && v1.Build != v2.Build)
            return v1.Build.CompareTo(v2.Build);

        if (minSegments >= 4)
            return v1.Revision.CompareTo(v2.Revision);

        return 0; // Equal
    }

    /// <summary>
    /// Checks if this version falls within the given min/max constraints.
    /// </summary>
    public bool IsInRange(AppVersion? minVersion, AppVersion? maxVersion)
    {
        // This instance is always the first argument, so the bound's segment count sets the
        // precision. Min "1.2" admits 1.2.0, and max "1.2" admits 1.2.7.
        if (minVersion != null && Compare(this, minVersion) < 0)
        {
            return false; // Less than minimum
        }

        if (maxVersion != null && Compare(this, maxVersion) > 0)
        {
            return false; // Greater than maximum
        }

        return true;
    }

    public override string ToString()
    {
        return SegmentCount switch
        {
            1 => $"{Major}",
            2 => $"{Major}.{Minor}",
            3 => $"{Major}.{Minor}.{Build}",
            _ => $"{Major}.{Minor}.{Build}.{Revision}"
        };
    }

    public override bool Equals(object? obj)
    {
        if (obj is AppVersion other)
        {
            return Major == other.Major && Minor == other.Minor &&
                   Build == other.Build && Revision == other.Revision;
        }
        return false;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(Major, Minor, Build, Revision);
    }
}
