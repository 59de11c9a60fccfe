using System.Windows.Controls;

namespace ZendaTo.TrayShowcase
{
  /// <summary>
  /// The balloon the tray icon shows at start-up.
  /// </summary>
  public partial class FancyBalloon : UserControl
  {
    public FancyBalloon()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The text the balloon shows.
    /// </summary>
    public string BalloonText
    {
      get { return balloonTextBlock.Text; }
      set { balloonTextBlock.Text = value; }
    }
  }
}
