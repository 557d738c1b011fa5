namespace TbcLauncherWpf;

/// <summary>
/// One step of a LauncherUpdatePlan.
/// </summary>
public sealed class LauncherUpdateAction
{
}
