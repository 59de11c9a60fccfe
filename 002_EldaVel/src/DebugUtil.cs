/*
 * Prints each message to the console and appends it, stamped with time and processid, to a per-day
 * log file under the folder set by setFolder; any unset static joins in as empty text.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace EldaVel
{
    public class DebugUtil
    {
        public static String processid;


        public static void Init()
        {
        }
        public static String folder;
        public static void setFolder(String folderName)
        {
            folder = folderName;
        }
        public static void Log(object msg)
        {
            // HH is the 24-hour clock, so 09:00 and 21:00 log apart.
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // One file per calendar day, named by year, month and day plus .log.
            string fileTime = DateTime.Now.ToString("yyyyMMdd") + ".log";

            string message = time + " (" + processid + ") " + (msg == null ? "" : msg.ToString());
            Console.WriteLine(time + " : " + msg);

            string appPath = AppDomain.CurrentDomain.BaseDirectory + "/" + folder + "/";

            // Append creates a missing file but not a missing folder; the file is opened and
            // closed on every call.
            FileStream fs = new FileStream(appPath + fileTime, FileMode.Append, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);

            sw.WriteLine(message);

            sw.Close();
            fs.Close();
        }
    }
}
