using System;

namespace ZendaTo.Util
{
  /// <summary>
  /// Program-wide settings and state.
  /// </summary>
  public static class Config
  {
    /// <summary>
    /// Set by the tray's Quit before the program shuts down.
    /// </summary>
    public static bool IsQuit = false;

    /// <summary>
    /// The folder that Update takes a newer build from: "update" beside the executable.
    /// </summary>
    public static string UpdatePath = AppDomain.CurrentDomain.BaseDirectory + "update";
  }
}
