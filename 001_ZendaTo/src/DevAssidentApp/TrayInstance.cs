/*
 * Puts the program in the notification area. A lazily created shared instance, once init runs,
 * builds a tray icon with a context menu for adding or removing a Run-key startup entry, forcing a
 * garbage collection, running an update and quitting. A left click fetches the DragDropSample
 * popup from getPopupObj, which creates it on first use and replaces it once it is no longer
 * loaded. ShowDialog then shows it modally or modelessly depending on whether it has a position
 * yet. Exceptions while building the icon or updating are logged rather than rethrown.
 */
using ZendaTo.Classes;
using ZendaTo.Design;
using ZendaTo.TrayShowcase;
using ZendaTo.Util;
using EldaVel;
using DevAssidentApp.Design;
using H.NotifyIcon;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;

namespace DevAssidentApp
{
  public class TrayInstance
  {
    private DevAssidentApp.Design.DragDropSample _popup;
    // Kept in a field: an icon held only by a local is collected and leaves the tray.
    private TaskbarIcon TrayIconElem;
    static TrayInstance _trayInstance = null;

    public TrayInstance()
    {

    }

    /// <summary>
    /// Creates the shared instance on the first call and returns that same one afterwards.
    /// </summary>
    public static TrayInstance GetInstance()
    {
      if (_trayInstance == null)
      {
        _trayInstance = new TrayInstance();
      }
      return _trayInstance;
    }

    /// <summary>
    /// Builds the icon, its menu and a greeting balloon; an exception is only logged, so the tray
    /// may be left partly set up.
    /// </summary>
    public void init()
    {
      try
      {
        TrayIconElem = new TaskbarIcon();
        TrayIconElem.Name = "EvsazaLinkAssident";
        TrayIconElem.ToolTip = "Evsaza Link Assident";
        TrayIconElem.ToolTipText = "Evsaza Link Assident";

        BitmapImage logo = new BitmapImage();
        logo.BeginInit();
        // Pack URI reading the icon from the application's own resources.
        logo.UriSource = new Uri("pack://application:,,,/Icons/Error.ico");
        logo.EndInit();
        TrayIconElem.IconSource = logo;
        TrayIconElem.TrayLeftMouseDown += trayIcon_TrayLeftMouseDown;

        ContextMenu menu = new ContextMenu();

        MenuItem RegistMenu = new MenuItem();
        RegistMenu.Header = "Regedit(Start Program)";
        RegistMenu.Click += new RoutedEventHandler(trayRegistMenu_Click);
        menu.Items.Add(RegistMenu);

        MenuItem UnRegistMenu = new MenuItem();
        UnRegistMenu.Header = "UnRegedit(Start Program)";
        UnRegistMenu.Click += new RoutedEventHandler(trayUnRegistMenu_Click);
        menu.Items.Add(UnRegistMenu);
        
        MenuItem MemoryClearMenu = new MenuItem();
        MemoryClearMenu.Header = "GC Collect";
        MemoryClearMenu.Click += new RoutedEventHandler(memoryClear);
        menu.Items.Add(MemoryClearMenu);

        MenuItem UpdateMenu = new MenuItem();
        UpdateMenu.Header = "Update";
        UpdateMenu.Click += new RoutedEventHandler(appUpdate);
        menu.Items.Add(UpdateMenu);

        MenuItem QuitMenu = new MenuItem();
        QuitMenu.Header = "Quit";
        QuitMenu.Click += new RoutedEventHandler(trayQuitMenu_Click);
        menu.Items.Add(QuitMenu);

        TrayIconElem.ContextMenu = menu;
        // An icon made in code shows in the tray only once it is created. Efficiency mode stays
        // off, since it would throttle the whole program, the link board included.
        TrayIconElem.ForceCreate(false);

        FancyBalloon balloon = new FancyBalloon();
        balloon.BalloonText = "Evsaza Link Accsident";
        // The balloon slides in and closes after 1000 ms, one second.
        TrayIconElem.ShowCustomBalloon(balloon, PopupAnimation.Slide, 1000);

      }
      catch (Exception e)
      {
        DebugUtil.Log(e.Message);
      }
     
    }

    void trayRegistMenu_Click(object sender, RoutedEventArgs e)
    {
      SetStartup(true);
    }

    void trayUnRegistMenu_Click(object sender, RoutedEventArgs e)
    {
      SetStartup(false);
    }

    /// <summary>
    /// Collects, lets pending finalizers run, then collects again so objects released by those
    /// finalizers are reclaimed too.
    /// </summary>
    void memoryClear(object sender, RoutedEventArgs e)
    {
      GC.Collect();
      GC.WaitForPendingFinalizers();
      GC.Collect();
    }

    void appUpdate(object sender, RoutedEventArgs e)
    {
      try
      {
        UpdateUtil.Update();
      }
      catch (Exception ex)
      {
        DebugUtil.Log(ex.Message);
        MessageBox.Show(ex.Message);
      }
    }

    void trayQuitMenu_Click(object sender, RoutedEventArgs e)
    {
      // Set before Shutdown so the flag is already true while shutdown runs.
      Config.IsQuit = true;
      Application.Current.Shutdown();
    }

    /// <summary>
    /// Stores the program folder as BaseDir; the key must already exist, since OpenSubKey opens but
    /// never creates it.
    /// </summary>
    private void RegistBaseDir()
    {
      string appPath = AppDomain.CurrentDomain.BaseDirectory;
      string keyName = @"SOFTWARE\EvsazaLinkAccident";
      RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(keyName, true);
      registryKey.SetValue("BaseDir", appPath);
      registryKey.Close();
    }

    /// <summary>
    /// True adds a ZendaTo value under the user's Run key unless one exists. False deletes it,
    /// with no error if it is absent.
    /// </summary>
    public void SetStartup(Boolean isRegist)
    {
      string appPath = AppDomain.CurrentDomain.BaseDirectory;
      string keyName = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
      RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(keyName, true);
      if ((registryKey.GetValue("ZendaTo") == null) && (isRegist))
      {
        // BaseDirectory ends with a separator, so C:\App\ becomes C:\App\ZendaTo.exe.
        appPath = appPath + "ZendaTo.exe";
        registryKey.SetValue("ZendaTo",appPath);
        MessageBox.Show("시작프로그램으로 등록되었습니다.");
      }
      else
      {
        // Already registered: the stored path is left untouched, even if it names another folder.
        if (registryKey.GetValue("ZendaTo") != null && (isRegist))
          MessageBox.Show("시작프로그램으로 등록되어 있습니다.");
      }
      if (isRegist == false)
      {
        registryKey.DeleteValue("ZendaTo", false);
        MessageBox.Show("시작프로그램 해제되었습니다.");
      }
      registryKey.Close();
    }

    /// <summary>
    /// Returns the popup to show: creates it the first time; otherwise, if it is not the active
    /// window, restores it from minimized and attaches its events if it has none, and if it is no
    /// longer loaded, as after closing, disposes it and makes a fresh one.
    /// </summary>
    public DragDropSample getPopupObj()
    {
      if (_popup == null)
      {
        _popup = new DragDropSample();
        DebugUtil.Log("Create popup! : " + _popup.GetHashCode());
      }
      else
      {
        if (_popup.IsActive == false)
        {
          _popup.WindowState = WindowState.Normal;
          if (!_popup.existEvent)
            _popup.SetEvent();
        }

        if (_popup.IsLoaded == false)
        {
          _popup.Dispose();
          _popup = new DragDropSample();
          DebugUtil.Log("Create popup@ : " + _popup.GetHashCode());
        }
      }

      return _popup;
    }

    void trayIcon_TrayLeftMouseDown(object sender, RoutedEventArgs e)
    {
      ShowDialog(getPopupObj());
    }

    private void ShowDialog(Window window)
    {
      // With no Owner set, CenterOwner places the window as Manual would.
      window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
      // A window that has never been positioned has Left NaN, so a fresh popup is shown modally
      // and disposed once closed, while one with a position is shown again without blocking.
      if (window.Left.Equals(Double.NaN))
      {

        // Blocks until the popup closes.
        window.ShowDialog();
        (window as DragDropSample).Dispose();
      }
      else
      {
        window.Show();
      }
    }

  }
}
