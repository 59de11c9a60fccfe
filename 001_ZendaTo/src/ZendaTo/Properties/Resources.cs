/*
 * Each property reads its embedded PNG stream again and builds a new Bitmap, so two reads of the
 * same icon return different objects.
 */
using System.Drawing;

namespace ZendaTo.Properties
{
  /// <summary>
  /// The link icons, read from the PNG files embedded from src/ZendaTo/Resources (blank
  /// placeholders for now).
  /// </summary>
  internal static class Resources
  {
    private static Bitmap Load(string name)
    {
      // The manifest name is the namespace prefix plus the file name, so "folder" reads
      // "ZendaTo.Resources.folder.png".
      return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("ZendaTo.Resources." + name + ".png"));
    }

    internal static Bitmap blankFile { get { return Load("blankFile"); } }
    internal static Bitmap folder { get { return Load("folder"); } }
    internal static Bitmap ie_image { get { return Load("ie_image"); } }
    internal static Bitmap ico_txt { get { return Load("ico_txt"); } }
    internal static Bitmap excel { get { return Load("excel"); } }
    internal static Bitmap word { get { return Load("word"); } }
    internal static Bitmap ppt { get { return Load("ppt"); } }
    internal static Bitmap ico_pdf { get { return Load("ico_pdf"); } }
    internal static Bitmap ico_jpg { get { return Load("ico_jpg"); } }
    internal static Bitmap mp3 { get { return Load("mp3"); } }
    internal static Bitmap xml1 { get { return Load("xml1"); } }
  }
}
