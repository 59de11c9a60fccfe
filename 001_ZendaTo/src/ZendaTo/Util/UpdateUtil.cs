using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using EldaVel;

namespace ZendaTo.Util
{
  public static class UpdateUtil
  {
    /// <summary>
    /// Takes a newer build from Config.UpdatePath. When its ZendaTo.exe is newer than the running
    /// one, every file at the folder's top level replaces its namesake beside the executable, the new
    /// ZendaTo.exe is started and this program quits. A replaced file is first renamed to .old, since
    /// Windows lets a running program and its libraries be renamed but not overwritten.
    /// </summary>
    public static void Update()
    {
      string baseDir = AppDomain.CurrentDomain.BaseDirectory;
      string exePath = baseDir + "ZendaTo.exe";
      string newExePath = Path.Combine(Config.UpdatePath, "ZendaTo.exe");

      if (!FileUtil.FileExist(newExePath) || File.GetLastWriteTime(newExePath) <= File.GetLastWriteTime(exePath))
      {
        MessageBox.Show("새로운 업데이트가 없습니다.");
        return;
      }

      foreach (string file in Directory.GetFiles(Config.UpdatePath))
      {
        string target = baseDir + FileUtil.getFileName(file);
        if (FileUtil.FileExist(target))
        {
          File.Delete(target + ".old");
          File.Move(target, target + ".old");
        }
        FileUtil.FileCopy(file, target);
      }

      Process.Start(exePath);
      Config.IsQuit = true;
      Application.Current.Shutdown();
    }
  }
}
