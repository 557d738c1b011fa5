/*
 * Bindable saved server entry. Name, address and port are serialized, while the online flag,
 * status brush and display text are JsonIgnore runtime state.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Windows.Media;

namespace TbcLauncherWpf;

public sealed class ServerFavorite : INotifyPropertyChanged
{
    /// <summary>
    /// These setters notify on every assignment, even when the value is unchanged; CallerMemberName
    /// supplies the property name.
    /// </summary>
    public string Name { get => name; set { name = value; OnPropertyChanged(); } }
    public string Address { get => address; set { address = value; OnPropertyChanged(); } }
    public int Port { get => port; set { port = value; OnPropertyChanged(); } }

    [JsonIgnore]
    public bool IsOnline
    {
        get => isOnline;
        set
        {
            if (isOnline == value)
            {
                return;
            }

            isOnline = value;
            OnPropertyChanged();
            // StatusBrush is computed from IsOnline, so it is notified alongside it.
            OnPropertyChanged(nameof(StatusBrush));
        }
    }

    [JsonIgnore]
    public Brush StatusBrush => IsOnline
        ? new SolidColorBrush(Color.FromRgb(0x77, 0xF0, 0x5D))
        : new SolidColorBrush(Color.FromRgb(0xE6, 0x46, 0x37));

    [JsonIgnore]
    public string Display => Name + " - " + Address;

    public event PropertyChangedEventHandler? PropertyChanged;

    private void OnPropertyChanged([CallerMemberName] string? propertyName = null) =>
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

    private string name = "";
    private string address = "";
    private int port = 3724;
    private bool isOnline;
}
