/// <summary>
/// Names the version file in Resources and how its lines are read; titleScreen shows the bundle
/// version from it.
/// </summary>
public class VersionUpdaterConstants {

	public const string VERSION_INFO_FILE_NAME = "versionInfo";
	public const char LINE_DELIMETER = '\n';
	public const string BUNDLE_VERSION_TAG = "bundleVersion";
	public const char VALUE_DELIMETER = ':';
}
