using NLog;

namespace App.Tools
{
    /// <summary>
    /// The program's three logs. NLog.config beside the program writes each one to its own file
    /// under logs/.
    /// </summary>
    public class Nlogger
    {
        public static readonly Logger Default = LogManager.GetLogger("Default");
        public static readonly Logger Job = LogManager.GetLogger("Job");
        public static readonly Logger Post = LogManager.GetLogger("Post");
    }
}
