using System;
using System.Windows;
using EldaVel;

namespace DevAssidentApp
{
  /// <summary>
  /// Starts the program: backs up config.xml for today, then builds the tray icon. There is no main
  /// window, so the program runs until the tray's Quit shuts it down.
  /// </summary>
  public partial class App : Application
  {
    private void Application_Startup(object sender, StartupEventArgs e)
    {
      string start_path = AppDomain.CurrentDomain.BaseDirectory;

      // DragDropSample restores a broken config.xml from these copies, yesterday's first.
      FileUtil.CreateDir(start_path + "data_backup");
      FileUtil.FileCopy(start_path + "config.xml", start_path + "data_backup/" + DateTime.Now.ToString("yyyyMMdd") + "_config.xml");

      TrayInstance.GetInstance().init();
    }
  }
}
