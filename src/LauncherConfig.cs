/*
 * Immutable record of the site, content and update-manifest URLs plus the auto-update flag.
 */
namespace TbcLauncherWpf;

public sealed record LauncherConfig(
    string AccountSiteUrl,
    string ContentUrl,
    bool AutoUpdateEnabled,
    string UpdateManifestUrl);
