/*
 * Mutable bag of persisted launcher choices: selected indices, saved servers, window-hiding flags,
 * game root path and addon selections.
 */
using System.Collections.Generic;

namespace TbcLauncherWpf;

public sealed class LauncherSettings
{
    public int SelectedIndex { get; set; }
    public int SelectedExeModeIndex { get; set; }
    public int SelectedTranslationIndex { get; set; }
    public List<ServerFavorite> Servers { get; set; } = new();
    public bool HideServerWindow { get; set; } = true;
    public bool HideInitializerWindow { get; set; } = true;
    public string GameRootPath { get; set; } = "";
    public List<string> SelectedAddonArchives { get; set; } = new();
    /// <summary>
    /// The dictionary created by this initializer matches keys ignoring case.
    /// </summary>
    public Dictionary<string, List<string>> InstalledAddons { get; set; } =
        new(System.StringComparer.OrdinalIgnoreCase);
    public bool ClientStateDirty { get; set; }
}
