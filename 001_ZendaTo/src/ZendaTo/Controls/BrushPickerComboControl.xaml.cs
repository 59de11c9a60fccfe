using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZendaTo.Controls
{
  /// <summary>
  /// A combo box of the named brushes. SelectedBrush is bound to the box's selection, so it already
  /// holds the picked brush when brushSelectionBox raises SelectionChanged.
  /// </summary>
  public partial class BrushPickerComboControl : UserControl
  {
    public static readonly DependencyProperty SelectedBrushProperty =
      DependencyProperty.Register("SelectedBrush", typeof(Brush), typeof(BrushPickerComboControl));

    public BrushPickerComboControl()
    {
      InitializeComponent();
      brushSelectionBox.ItemsSource = typeof(Brushes).GetProperties();
    }

    public Brush SelectedBrush
    {
      get { return (Brush)GetValue(SelectedBrushProperty); }
      set { SetValue(SelectedBrushProperty, value); }
    }
  }
}
