// Stands in for the station framework's log, which is the maker's and not here: hands each line
// on to log4net, under the logger named logName.
using log4net;

namespace NovelLogManagement
{
    public enum Log4NetLevel
    {
        Info
    }

    public static class NovelLog
    {
        /// <summary>
        /// text may hold {0} for obj; otherwise obj follows it.
        /// </summary>
        public static void WriteLog(Log4NetLevel level, string logName, string className, string text, object obj)
        {
            ILog log = LogManager.GetLogger(logName);
            string message = className + ": " + string.Format(text.Contains("{0}") ? text : text + " {0}", obj);
            log.Logger.Log(typeof(NovelLog), log.Logger.Repository.LevelMap[level.ToString()], message, null);
        }
    }
}
