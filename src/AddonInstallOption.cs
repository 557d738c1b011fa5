/*
 * Bindable model of one installable addon. Its descriptive fields are fixed at creation.
 * IsSelected and IsInstalled raise PropertyChanged only when their value actually changes. The
 * display properties (status text, group name, brushes, action icon and tooltip) are all computed
 * from IsInstalled and marked JsonIgnore, so only the descriptive fields and IsSelected are
 * serialized. Setting IsInstalled notifies each of those computed properties, so bound views
 * refresh together.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;
using System.Windows.Media;

namespace TbcLauncherWpf;

public sealed class AddonInstallOption : INotifyPropertyChanged
{
    private bool isSelected;
    private bool isInstalled;

    public string Name { get; init; } = "";
    public string ArchiveName { get; init; } = "";
    public string Category { get; init; } = "Utilidades";
    public string Description { get; init; } = "";
    /// <summary>
    /// Defaults to an empty list, so callers can enumerate it without a null check.
    /// </summary>
    public List<string> ExpectedFolders { get; init; } = new();

    public bool IsSelected
    {
        get => isSelected;
        set
        {
            if (isSelected == value)
            {
                return;
            }

            isSelected = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected)));
        }
    }

    [JsonIgnore]
    public bool IsInstalled
    {
        get => isInstalled;
        set
        {
            if (isInstalled == value)
            {
                return;
            }

            isInstalled = value;
            // Each computed property below reads IsInstalled, so each one is notified here; a new
            // property that depends on IsInstalled needs its own notification line.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsInstalled)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(InstalledText)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(StatusBrush)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AddonActionIcon)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AddonActionBrush)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AddonActionTooltip)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(GroupName)));
        }
    }

    [JsonIgnore]
    public string InstalledText => IsInstalled ? "Instalado" : "Disponivel";

    /// <summary>
    /// Installed addons are grouped together under "Instalados" whatever their Category. The others
    /// group by Category, which defaults to "Utilidades".
    /// </summary>
    [JsonIgnore]
    public string GroupName => IsInstalled ? "Instalados" : Category;

    [JsonIgnore]
    public Brush StatusBrush => IsInstalled
        ? new SolidColorBrush(Color.FromRgb(0x77, 0xF0, 0x5D))
        : new SolidColorBrush(Color.FromRgb(0xCD, 0xBB, 0x93));

    [JsonIgnore]
    public string AddonActionIcon => IsInstalled ? "\uE74D" : "\uE710";

    [JsonIgnore]
    public Brush AddonActionBrush => IsInstalled
        ? new SolidColorBrush(Color.FromRgb(0xD6, 0x72, 0x52))
        : new SolidColorBrush(Color.FromRgb(0x77, 0xF0, 0x5D));

    [JsonIgnore]
    public string AddonActionTooltip => IsInstalled ? "Desinstalar addon" : "Instalar addon";

    public event PropertyChangedEventHandler? PropertyChanged;
}
