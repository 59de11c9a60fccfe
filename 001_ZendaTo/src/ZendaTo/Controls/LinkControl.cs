using System.Windows.Controls;

namespace ZendaTo.Controls
{
  /// <summary>
  /// The Border of one link on the board. It keeps the canvas position it had when it was last
  /// selected or placed, so a group drag can shift it from there.
  /// </summary>
  public class LinkControl : Border
  {
    public double OriLeftOnCanvas { get; set; }
    public double OriTopOnCanvas { get; set; }

    /// <summary>
    /// Records the present Canvas.Left and Canvas.Top.
    /// </summary>
    public void OriXY()
    {
      OriLeftOnCanvas = Canvas.GetLeft(this);
      OriTopOnCanvas = Canvas.GetTop(this);
    }
  }
}
