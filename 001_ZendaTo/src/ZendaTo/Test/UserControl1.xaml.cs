/*
 * Window whose button1_Click handler opens a new modeless HelpWindow on every call, keeping no
 * reference to it.
 */
using System.Windows;
using System.Windows.Controls;
using ZendaTo.Design;


namespace ZendaTo.Test
{
	/// <summary>
	/// UserControl1.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class UserControl1 : Window
	{
		public UserControl1()
		{
      this.InitializeComponent();
		}

    private void button1_Click(object sender, RoutedEventArgs e)
    {
      HelpWindow tt = new HelpWindow();
      tt.Show();

    }
	}
}
