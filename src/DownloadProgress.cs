/*
 * Immutable record of download progress: bytes received, total bytes, rate.
 */
namespace TbcLauncherWpf;

public sealed record DownloadProgress(long BytesDownloaded, long TotalBytes, double BytesPerSecond);
