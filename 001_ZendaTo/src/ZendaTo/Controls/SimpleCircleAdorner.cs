/*
 * Builds one half-transparent Rectangle painted with a VisualBrush of the adorned element and
 * sized to it at construction. Setting either offset asks the adorner layer to re-run
 * GetDesiredTransform, which adds a shift after the layer's own placement. Measure and arrange
 * pass straight to that rectangle, and it is the only visual child.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ZendaTo.Controls
{
  /// <summary>
  /// A see-through copy of the dragged link, drawn shifted by LeftOffset and TopOffset, so the user
  /// sees where the link will land.
  /// </summary>
  public class SimpleCircleAdorner : Adorner
  {
    private Rectangle _child;
    private double _leftOffset;
    private double _topOffset;

    public SimpleCircleAdorner(UIElement adornedElement) : base(adornedElement)
    {
      _child = new Rectangle();
      // The size is read once here, so a later resize of the element does not resize the copy.
      _child.Width = adornedElement.RenderSize.Width;
      _child.Height = adornedElement.RenderSize.Height;
      // A VisualBrush mirrors its visual live, so the copy repaints when the link changes.
      _child.Fill = new VisualBrush(adornedElement);
      _child.Opacity = 0.5;
      // The copy takes no mouse input, so hits during a drag reach what lies beneath it.
      IsHitTestVisible = false;
      AddVisualChild(_child);
    }

    public double LeftOffset
    {
      get { return _leftOffset; }
      set { _leftOffset = value; UpdatePosition(); }
    }

    public double TopOffset
    {
      get { return _topOffset; }
      set { _topOffset = value; UpdatePosition(); }
    }

    /// <summary>
    /// Update makes the layer query GetDesiredTransform again; with no layer parent yet, nothing
    /// happens.
    /// </summary>
    private void UpdatePosition()
    {
      (Parent as AdornerLayer)?.Update(AdornedElement);
    }

    public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
    {
      GeneralTransformGroup result = new GeneralTransformGroup();
      result.Children.Add(base.GetDesiredTransform(transform));
      // Offsets 30 and -10 draw the copy 30 right of the element and 10 above it.
      result.Children.Add(new TranslateTransform(_leftOffset, _topOffset));
      return result;
    }

    protected override Size MeasureOverride(Size constraint)
    {
      _child.Measure(constraint);
      return _child.DesiredSize;
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
      _child.Arrange(new Rect(finalSize));
      return finalSize;
    }

    protected override Visual GetVisualChild(int index)
    {
      // The index is ignored because VisualChildrenCount is 1.
      return _child;
    }

    protected override int VisualChildrenCount
    {
      get { return 1; }
    }
  }
}
