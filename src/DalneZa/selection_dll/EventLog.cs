/*
 * Overrides Log and ClearLog with empty bodies, so calls through this class record and clear
 * nothing.
 */
namespace DalneZa.selection_dll
{
    public class EventLog : core.util.EventLog
    {
        public override void Log(string message, string logName)
        {
        }

        public override void ClearLog(string logName)
        {
        }
    }
}
