using System.Diagnostics;
using System.IO;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace TbcLauncherWpf;

public partial class MainWindow : Window
{
    /// <summary>
    /// Shows an address inside the launcher; set when the window opens.
    /// </summary>
    public static Action<string>? EmbeddedLinkRequested;

    public MainWindow()
    {
        InitializeComponent();
        EmbeddedLinkRequested = url => new Window
        {
            Title = Title,
            Owner = this,
            Width = 1000,
            Height = 700,
            Content = new WebBrowser { Source = new Uri(url) }
        }.Show();

        var content = LoadContent();
        DataContext = content;
        if (content.Slides.Count == 0)
        {
            return;
        }

        foreach (var slide in content.Slides)
        {
            if (!string.IsNullOrWhiteSpace(slide.PromoImage))
            {
                // An http(s) address or an absolute path is taken as it is; anything else lies
                // beside the program.
                slide.PromoImageSource = new BitmapImage(Uri.TryCreate(slide.PromoImage, UriKind.Absolute, out var uri)
                    ? uri
                    : new Uri(Path.Combine(AppContext.BaseDirectory, slide.PromoImage)));
            }
        }

        var index = 0;
        SlideView.DataContext = content.Slides[index];
        var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(content.CarouselSeconds) };
        timer.Tick += (_, _) =>
        {
            index = (index + 1) % content.Slides.Count;
            SlideView.DataContext = content.Slides[index];
        };
        timer.Start();
    }

    public static void OpenUrl(string url) => Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });

    /// <summary>
    /// Reads launcher-content.json beside the program; a missing file is first written with the
    /// default content, so whoever edits it finds the help block at its top.
    /// </summary>
    private static LauncherContent LoadContent()
    {
        var path = Path.Combine(AppContext.BaseDirectory, "launcher-content.json");
        var options = new JsonSerializerOptions(JsonSerializerDefaults.Web) { WriteIndented = true };
        if (!File.Exists(path))
        {
            File.WriteAllText(path, JsonSerializer.Serialize(new LauncherContent(), options));
        }

        return JsonSerializer.Deserialize<LauncherContent>(File.ReadAllText(path), options) ?? new LauncherContent();
    }
}
