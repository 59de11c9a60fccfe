using System.Windows;

namespace ZendaTo.Design
{
  /// <summary>
  /// HelpWindow.xaml에 대한 상호 작용 논리
  /// </summary>
  public partial class HelpWindow : Window
  {
    /// <summary>
    /// Only loads its XAML, which declares no content.
    /// </summary>
    public HelpWindow()
    {
      InitializeComponent();
    }
  }
}
