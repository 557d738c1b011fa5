/*
 * Creates a uniquely named folder under the system temp path on construction and deletes it
 * recursively on Dispose, ignoring any deletion error.
 */
using System;
using System.IO;

namespace TbcLauncherWpf;

internal sealed class TempDirectory : IDisposable
{
    public TempDirectory()
    {
        // The "N" GUID format gives 32 hex digits without hyphens.
        Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "TbcLauncher-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path);
    }

    public string Path { get; }

    public void Dispose()
    {
        try
        {
            if (Directory.Exists(Path))
            {
                Directory.Delete(Path, true);
            }
        }
        catch
        {
            // Best effort cleanup.
        }
    }
}
