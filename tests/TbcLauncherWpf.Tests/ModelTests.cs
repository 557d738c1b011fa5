/*
 * Tests the launcher models: the help block lists exactly the JSON keys, addon and server objects
 * raise change events only when a value really changes, empty update plans keep their version, and
 * temporary directories are unique and removed on disposal.
 */
using System.ComponentModel;
using System.Text.Json;
using System.Text.Json.Serialization;
using Xunit;

namespace TbcLauncherWpf.Tests;

public class ModelTests
{
    [Fact]
    public void HelpListsExactlyTheJsonKeysOfSlidesAndPatchNotes()
    {
        var help = LauncherContentHelp.Create();

        // Both sides are sorted, so field order in the help does not matter, but a missing, extra
        // or duplicated key fails.
        Assert.Equal(JsonKeys<HeroSlide>(), help.SlideFields.Order());
        Assert.Equal(JsonKeys<PatchNoteEntry>(), help.PatchNoteFields.Order());
    }

    [Fact]
    public void AddonAnnouncesItsStateOnlyOnARealChange()
    {
        var addon = new AddonInstallOption { Category = "Interface" };
        var announced = Record(addon);

        // The second identical assignment must raise nothing, so each expected name appears once;
        // sorting makes the comparison ignore raise order.
        addon.IsInstalled = true;
        addon.IsInstalled = true;

        Assert.Equal(
            new[] { "AddonActionBrush", "AddonActionIcon", "AddonActionTooltip", "GroupName", "InstalledText", "IsInstalled", "StatusBrush" },
            announced.Order());
        Assert.Equal("Instalado", addon.InstalledText);
        Assert.Equal("Instalados", addon.GroupName);
        Assert.Equal("Desinstalar addon", addon.AddonActionTooltip);

        // Cleared so only notifications from IsSelected are counted.
        announced.Clear();
        addon.IsSelected = true;
        addon.IsSelected = true;
        Assert.Equal(new[] { "IsSelected" }, announced);
    }

    [Fact]
    public void ServerAnnouncesItsStatusOnlyOnARealChange()
    {
        var server = new ServerFavorite { Name = "Reino", Address = "localhost" };
        var announced = Record(server);

        server.IsOnline = true;
        // No sorting here: IsOnline must be raised before StatusBrush.
        server.IsOnline = true;

        Assert.Equal(new[] { "IsOnline", "StatusBrush" }, announced);
        Assert.Equal("Reino - localhost", server.Display);
    }

    [Fact]
    public void UpdatePlansWithNothingToDoKeepTheVersion()
    {
        // Both plans report up to date with no actions; they differ only in IsEnabled.
        var disabled = LauncherUpdatePlan.Disabled("1.2.0");
        var upToDate = LauncherUpdatePlan.UpToDate("1.3.0");

        Assert.False(disabled.IsEnabled);
        Assert.True(disabled.IsUpToDate);
        Assert.Empty(disabled.Actions);
        Assert.Equal("1.2.0", disabled.Version);
        Assert.True(upToDate.IsEnabled);
        Assert.True(upToDate.IsUpToDate);
        Assert.Empty(upToDate.Actions);
        Assert.Equal("1.3.0", upToDate.Version);
    }

    [Fact]
    public void TempDirectoryIsOwnedAndRemovedWithItsFiles()
    {
        // Not declared with using, so it can be disposed explicitly and then checked.
        var first = new TempDirectory();
        using var second = new TempDirectory();
        // A file inside proves that disposal removes a non-empty directory.
        File.WriteAllText(Path.Combine(first.Path, "addon.zip"), "dados");

        Assert.NotEqual(first.Path, second.Path);
        Assert.True(Directory.Exists(second.Path));

        first.Dispose();
        Assert.False(Directory.Exists(first.Path));
        // A second Dispose after the directory is gone must not throw.
        first.Dispose();
    }

    /// <summary>
    /// Uses camelCase naming, as the Web defaults in LoadContent do, so TitleFontSize becomes
    /// titleFontSize.
    /// </summary>
    private static IEnumerable<string> JsonKeys<T>() => typeof(T).GetProperties()
        .Where(property => !property.IsDefined(typeof(JsonIgnoreAttribute), false))
        .Select(property => JsonNamingPolicy.CamelCase.ConvertName(property.Name))
        .Order();

    /// <summary>
    /// Must be called before the changes; the returned list keeps growing as events arrive.
    /// </summary>
    private static List<string?> Record(INotifyPropertyChanged source)
    {
        var announced = new List<string?>();
        source.PropertyChanged += (_, args) => announced.Add(args.PropertyName);
        return announced;
    }
}
