using System.Windows.Media;

namespace DevAssidentApp.Model
{
  /// <summary>
  /// One link on the board, as it is saved to config.xml.
  /// </summary>
  public class LinkEntity
  {
    public string Caption { get; set; }
    public string Path { get; set; }
    /// <summary>
    /// A FileType name: FILE, DIR or URL.
    /// </summary>
    public string Type { get; set; }
    public Brush Color { get; set; }
    public double Left { get; set; }
    public double Top { get; set; }
  }
}
