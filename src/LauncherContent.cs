/*
 * Root shape of the editable launcher content file: carousel timing, hero slides and patch notes.
 * It also holds a "_help" object that documents the editable keys and their accepted values. Help
 * defaults to the text built by LauncherContentHelp.Create, so a newly constructed instance
 * carries that guidance when serialized.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TbcLauncherWpf;

public sealed class LauncherContent
{
    /// <summary>
    /// Maps to the JSON key "_help"; when a file omits that key, the Create() default stays.
    /// </summary>
    [JsonPropertyName("_help")]
    public LauncherContentHelp Help { get; init; } = LauncherContentHelp.Create();

    /// <summary>
    /// The default of 14 applies when the file omits this key.
    /// </summary>
    public int CarouselSeconds { get; init; } = 14;
    public List<HeroSlide> Slides { get; init; } = new();
    public List<PatchNoteEntry> PatchNotes { get; init; } = new();
}

public sealed class LauncherContentHelp
{
    /// <summary>
    /// AlignValues, VerticalAlignValues and ImageStretchValues name members of TextAlignment,
    /// VerticalAlignment and Stretch. HeroSlide parses those enums ignoring case, falling back to
    /// Left, Top and UniformToFill.
    /// </summary>
    public static LauncherContentHelp Create() => new()
    {
        Info = "Edite este arquivo para mudar anuncios, imagens, links, fontes, alinhamentos e cores sem recompilar o launcher.",
        SlideFields = new[]
        {
            "tagline", "title", "subtitle", "description", "highlights", "promoImage", "usePromoArt",
            "imageOpacity", "imageStretch", "titleFontSize", "subtitleFontSize", "descriptionFontSize",
            "descriptionLineHeight", "highlightFontSize", "highlightLineHeight", "titleAlign", "subtitleAlign",
            "descriptionAlign", "highlightAlign", "textVerticalAlign", "sidePanelVerticalAlign", "titleColor",
            "subtitleColor", "descriptionColor", "descriptionLinkColor", "openLinksInLauncher",
            "highlightTitleColor", "highlightColor", "highlightBulletColor"
        },
        PatchNoteFields = new[]
        {
            "title", "detail", "titleFontSize", "detailFontSize", "titleColor", "detailColor"
        },
        AlignValues = new[] { "Left", "Center", "Right", "Justify" },
        VerticalAlignValues = new[] { "Top", "Center", "Bottom", "Stretch" },
        ImageStretchValues = new[] { "Uniform", "UniformToFill", "Fill", "None" },
        ColorExamples = new[] { "#FFBC46", "#EED9A8", "#E5DDCC", "White", "Orange" },
        LinkHint = "Links ficam dentro do texto usando markdown simples: [Ver anuncio completo](http://portal.example:3000/noticia). Se openLinksInLauncher=true, o link abre em uma janela embutida no launcher; se false, abre no navegador."
    };

    public string Info { get; init; } = "";
    /// <summary>
    /// These arrays default to empty rather than null when deserialized without their keys.
    /// </summary>
    public string[] SlideFields { get; init; } = System.Array.Empty<string>();
    public string[] PatchNoteFields { get; init; } = System.Array.Empty<string>();
    public string[] AlignValues { get; init; } = System.Array.Empty<string>();
    public string[] VerticalAlignValues { get; init; } = System.Array.Empty<string>();
    public string[] ImageStretchValues { get; init; } = System.Array.Empty<string>();
    public string[] ColorExamples { get; init; } = System.Array.Empty<string>();
    public string LinkHint { get; init; } = "";
}
