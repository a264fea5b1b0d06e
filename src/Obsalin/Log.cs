/*
 * One log entry; RefreshView shows its Type and Message.
 */
namespace Obsalin
{
    public class Log
    {
        public string Message { get; set; }
        public string Type { get; set; }
        public bool Show { get; set; }
    }
}
