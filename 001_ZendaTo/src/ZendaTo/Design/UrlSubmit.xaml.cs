using System.Windows;

namespace ZendaTo.Design
{
  /// <summary>
  /// Asks for the title and address of a new URL link. OK closes it with DialogResult true; Cancel,
  /// an IsCancel button, closes it with false.
  /// </summary>
  public partial class UrlSubmit : Window
  {
    public UrlSubmit()
    {
      InitializeComponent();
    }

    public string UrlTitle
    {
      get { return txtTitle.Text; }
    }

    public string UrlPath
    {
      get { return txtUrl.Text; }
    }

    private void BtnOk_Click(object sender, RoutedEventArgs e)
    {
      DialogResult = true;
    }
  }
}
