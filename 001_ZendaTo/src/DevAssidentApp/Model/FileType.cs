namespace DevAssidentApp.Model
{
  /// <summary>
  /// What a link points to; its name is saved as the link's FILETYPE.
  /// </summary>
  public enum FileType
  {
    FILE,
    DIR,
    URL
  }
}
