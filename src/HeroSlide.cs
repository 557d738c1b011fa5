/*
 * Describes one carousel slide read from JSON, where text, sizes, alignments and colors arrive as
 * plain strings and numbers. JsonIgnore properties turn those values into WPF brushes, alignments,
 * stretch mode and visibilities, falling back to defaults when a string does not parse. The promo
 * image is supplied later through PromoImageSource, whose setter notifies the layout properties
 * that depend on it. The description becomes a FlowDocument in which inline [text](http or https
 * URL) spans turn into hyperlinks routed through MainWindow.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace TbcLauncherWpf;

public sealed class HeroSlide : INotifyPropertyChanged
{
    private ImageSource? promoImageSource;

    public string Tagline { get; init; } = "";
    public string Title { get; init; } = "";
    public string Subtitle { get; init; } = "";
    public string Description { get; init; } = "";
    public double TitleFontSize { get; init; } = 30;
    public double SubtitleFontSize { get; init; } = 15;
    public double DescriptionFontSize { get; init; } = 13;
    public double DescriptionLineHeight { get; init; } = 18;
    public double HighlightFontSize { get; init; } = 12;
    public double HighlightLineHeight { get; init; } = 16;
    public string? PromoImage { get; set; }
    [JsonIgnore]
    public ImageSource? PromoImageSource
    {
        get => promoImageSource;
        set
        {
            // Reference comparison avoids raising six notifications again when the same image
            // object is reassigned.
            if (ReferenceEquals(promoImageSource, value))
            {
                return;
            }

            promoImageSource = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PromoImageSource)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(HasSideContent)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(TextColumnSpan)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SidePanelVisibility)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PromoVisibility)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(HighlightsVisibility)));
        }
    }
    public bool UsePromoArt { get; init; }
    public bool OpenLinksInLauncher { get; init; }
    [JsonIgnore]
    public bool HasSideContent => UsePromoArt && PromoImageSource is not null || Highlights.Count > 0;
    [JsonIgnore]
    public int TextColumnSpan => HasSideContent ? 1 : 3;
    [JsonIgnore]
    public Visibility SidePanelVisibility => HasSideContent ? Visibility.Visible : Visibility.Collapsed;
    [JsonIgnore]
    public Visibility PromoVisibility => UsePromoArt && PromoImageSource is not null ? Visibility.Visible : Visibility.Collapsed;
    [JsonIgnore]
    public Visibility HighlightsVisibility => UsePromoArt && PromoImageSource is not null || Highlights.Count <= 0 ? Visibility.Collapsed : Visibility.Visible;
    public double ImageOpacity { get; init; } = 1;
    [JsonIgnore]
    public Stretch ImageStretchMode => Enum.TryParse<Stretch>(ImageStretch, true, out var parsed) ? parsed : Stretch.UniformToFill;
    public string ImageStretch { get; init; } = "UniformToFill";
    public string TitleAlign { get; init; } = "Left";
    public string SubtitleAlign { get; init; } = "Left";
    public string DescriptionAlign { get; init; } = "Left";
    public string HighlightAlign { get; init; } = "Left";
    public string TextVerticalAlign { get; init; } = "Top";
    public string SidePanelVerticalAlign { get; init; } = "Top";
    public string TitleColor { get; init; } = "#FFBC46";
    public string SubtitleColor { get; init; } = "#EED9A8";
    public string DescriptionColor { get; init; } = "#E5DDCC";
    public string DescriptionLinkColor { get; init; } = "#D4A03A";
    [JsonIgnore]
    public TextAlignment TitleTextAlignmentMode => ParseTextAlignment(TitleAlign);
    [JsonIgnore]
    public TextAlignment SubtitleTextAlignmentMode => ParseTextAlignment(SubtitleAlign);
    [JsonIgnore]
    public TextAlignment DescriptionTextAlignmentMode => ParseTextAlignment(DescriptionAlign);
    [JsonIgnore]
    public TextAlignment HighlightTextAlignmentMode => ParseTextAlignment(HighlightAlign);
    [JsonIgnore]
    public VerticalAlignment TextVerticalAlignmentMode => ParseVerticalAlignment(TextVerticalAlign);
    [JsonIgnore]
    public VerticalAlignment SidePanelVerticalAlignmentMode => ParseVerticalAlignment(SidePanelVerticalAlign);
    /// <summary>
    /// Each brush falls back to the same default as its string property when that string is blank
    /// or invalid.
    /// </summary>
    [JsonIgnore]
    public Brush TitleBrush => ParseBrush(TitleColor, "#FFBC46");
    [JsonIgnore]
    public Brush SubtitleBrush => ParseBrush(SubtitleColor, "#EED9A8");
    [JsonIgnore]
    public Brush DescriptionBrush => ParseBrush(DescriptionColor, "#E5DDCC");
    [JsonIgnore]
    public Brush DescriptionLinkBrush => ParseBrush(DescriptionLinkColor, "#D4A03A");
    public string HighlightTitleColor { get; init; } = "#FFBC46";
    public string HighlightColor { get; init; } = "#E7DDC8";
    public string HighlightBulletColor { get; init; } = "#8EF05D";
    [JsonIgnore]
    public Brush HighlightTitleBrush => ParseBrush(HighlightTitleColor, "#FFBC46");
    [JsonIgnore]
    public Brush HighlightBrush => ParseBrush(HighlightColor, "#E7DDC8");
    [JsonIgnore]
    public Brush HighlightBulletBrush => ParseBrush(HighlightBulletColor, "#8EF05D");
    public List<string> Highlights { get; init; } = new();
    [JsonIgnore]
    public FlowDocument DescriptionDocument => BuildDescriptionDocument();

    /// <summary>
    /// Wraps the whole description in one zero-margin paragraph. Its font size, color, line height
    /// and alignment come from the slide's description settings.
    /// </summary>
    private FlowDocument BuildDescriptionDocument()
    {
        var document = new FlowDocument
        {
            PagePadding = new Thickness(0),
            FontFamily = new FontFamily("Exo 2, Segoe UI"),
            FontSize = DescriptionFontSize,
            Foreground = DescriptionBrush,
            LineHeight = DescriptionLineHeight,
            TextAlignment = DescriptionTextAlignmentMode
        };
        var paragraph = new Paragraph { Margin = new Thickness(0), LineHeight = DescriptionLineHeight };
        AddMarkdownInlines(paragraph, Description ?? "");
        document.Blocks.Add(paragraph);

        return document;
    }

    /// <summary>
    /// Walks the regex matches from left to right. It adds the text before each match as plain
    /// runs, the match itself as a hyperlink, and finally the tail after the last match. For "Read
    /// [more](URL) now" this gives "Read ", a bold underlined link "more", then " now".
    /// </summary>
    private void AddMarkdownInlines(Paragraph paragraph, string text)
    {
        var pattern = new Regex(@"\[([^\]]+)\]\((https?://[^)\s]+)\)", RegexOptions.IgnoreCase);
        var lastIndex = 0;
        foreach (Match match in pattern.Matches(text))
        {
            AddPlainText(paragraph, text[lastIndex..match.Index]);
            var link = new Hyperlink(new Run(match.Groups[1].Value))
            {
                NavigateUri = new Uri(match.Groups[2].Value),
                Foreground = DescriptionLinkBrush,
                FontWeight = FontWeights.Bold,
                TextDecorations = TextDecorations.Underline
            };
            // When OpenLinksInLauncher is set and an embedded handler is registered, the URL goes
            // to MainWindow.EmbeddedLinkRequested; otherwise MainWindow.OpenUrl receives it.
            link.RequestNavigate += (_, args) =>
            {
                if (OpenLinksInLauncher && MainWindow.EmbeddedLinkRequested is not null)
                {
                    MainWindow.EmbeddedLinkRequested(args.Uri.AbsoluteUri);
                }
                else
                {
                    MainWindow.OpenUrl(args.Uri.AbsoluteUri);
                }
                args.Handled = true;
            };
            paragraph.Inlines.Add(link);
            // Skips past the whole markdown span, so its brackets and URL are never added as text.
            lastIndex = match.Index + match.Length;
        }
        AddPlainText(paragraph, text[lastIndex..]);
    }

    private static void AddPlainText(Paragraph paragraph, string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        // Normalizes CRLF to LF before splitting. For example, "a\r\n\r\nb" becomes "a", "", "b",
        // which yields Run a, two LineBreaks, then Run b, since an empty line adds only its break.
        var lines = text.Replace("\r\n", "\n").Split('\n');
        for (var i = 0; i < lines.Length; i++)
        {
            if (i > 0)
            {
                paragraph.Inlines.Add(new LineBreak());
            }
            if (lines[i].Length > 0)
            {
                paragraph.Inlines.Add(new Run(lines[i]));
            }
        }
    }

    /// <summary>
    /// Parses the value ignoring case, and anything unrecognized becomes Left; the vertical variant
    /// below falls back to Top in the same way.
    /// </summary>
    private static TextAlignment ParseTextAlignment(string value) =>
        Enum.TryParse<TextAlignment>(value, true, out var parsed) ? parsed : TextAlignment.Left;

    private static VerticalAlignment ParseVerticalAlignment(string value) =>
        Enum.TryParse<VerticalAlignment>(value, true, out var parsed) ? parsed : VerticalAlignment.Top;

    /// <summary>
    /// A blank value uses the fallback string, and a parsed brush is frozen before it is returned.
    /// If conversion throws or does not yield a Brush, the fallback string is converted instead.
    /// </summary>
    internal static Brush ParseBrush(string value, string fallback)
    {
        try
        {
            if (new BrushConverter().ConvertFromString(string.IsNullOrWhiteSpace(value) ? fallback : value) is Brush brush)
            {
                brush.Freeze();
                return brush;
            }
        }
        catch
        {
            // Invalid color strings should not break rendering.
        }

        return (Brush)new BrushConverter().ConvertFromString(fallback)!;
    }

    public event PropertyChangedEventHandler? PropertyChanged;
}
