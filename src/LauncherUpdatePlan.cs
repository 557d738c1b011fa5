/*
 * Immutable record pairing a version with update actions and two flags; factories build the
 * empty-action cases.
 */
using System;
using System.Collections.Generic;

namespace TbcLauncherWpf;

public sealed record LauncherUpdatePlan(
    string Version,
    IReadOnlyList<LauncherUpdateAction> Actions,
    bool IsEnabled,
    bool IsUpToDate)
{
    /// <summary>
    /// No actions, not enabled, but marked up to date.
    /// </summary>
    public static LauncherUpdatePlan Disabled(string version) => new(
        version,
        Array.Empty<LauncherUpdateAction>(),
        IsEnabled: false,
        IsUpToDate: true);

    /// <summary>
    /// Enabled plan with nothing to apply.
    /// </summary>
    public static LauncherUpdatePlan UpToDate(string version) => new(
        version,
        Array.Empty<LauncherUpdateAction>(),
        IsEnabled: true,
        IsUpToDate: true);
}
