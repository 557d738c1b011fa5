/*
 * Holds one patch note's title and detail text, with font sizes and colors read from JSON; the
 * brushes are rebuilt on each read by HeroSlide.ParseBrush from the color text.
 */
using System.Text.Json.Serialization;
using System.Windows.Media;

namespace TbcLauncherWpf;

public sealed class PatchNoteEntry
{
    public string Title { get; init; } = "";
    public string Detail { get; init; } = "";
    public double TitleFontSize { get; init; } = 15;
    public double DetailFontSize { get; init; } = 13;
    public string TitleColor { get; init; } = "#FFBC46";
    public string DetailColor { get; init; } = "#E5DDCC";
    /// <summary>
    /// JsonIgnore keeps both brushes out of the written file, which ModelTests relies on when
    /// matching help fields against keys.
    /// </summary>
    [JsonIgnore]
    public Brush TitleBrush => HeroSlide.ParseBrush(TitleColor, "#FFBC46");
    [JsonIgnore]
    public Brush DetailBrush => HeroSlide.ParseBrush(DetailColor, "#E5DDCC");
}
