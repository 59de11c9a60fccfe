using System.Windows;

namespace ZendaTo.Design
{
  /// <summary>
  /// HelpWindow.xaml에 대한 상호 작용 논리
  /// </summary>
  public partial class HelpWindow : Window
  {
    /// <summary>
    /// Shows how to use the link board.
    /// </summary>
    public HelpWindow()
    {
      InitializeComponent();
    }
  }
}
