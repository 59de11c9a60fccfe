/*
 * Small path helpers that take the file name or upper-case extension from a path, check existence,
 * copy with overwrite and create directories; GetExt logs failures through DebugUtil.
 */
using System;
using System.IO;

namespace EldaVel
{
    public static class FileUtil
    {

        public static string getFileName(string file)
        {
            if (file == null || file.Length < 1) return file;

            // Only backslashes split; with none, -1 makes Substring(0) return the whole string, so
            // "a\b.txt" gives "b.txt".
            int lastSeparator = file.LastIndexOf("\\");
            string fileName = file.Substring(lastSeparator + 1);

            return fileName;

        }
        public static string GetExt(string path)
        {
            try
            {
                // "x.pdf" gives ".PDF" then "PDF"; with no extension Substring(1) throws on the
                // empty string, and the catch returns ETC.
                return Path.GetExtension(path).ToUpper().Substring(1);
            }
            catch (Exception ex)
            {

                DebugUtil.Log(ex.Message);
            }

            return "ETC";

        }

        public static bool FileExist(string path)
        {
            return File.Exists(path);

        }

        public static void FileCopy(string sourcePath, string newPath)
        {
            // A missing source is skipped silently; an existing target is replaced.
            if (File.Exists(sourcePath))
                File.Copy(sourcePath, newPath, true);
        }

        public static void CreateDir(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
    }
}
