/*
 * Holds one named log and its text, built by GetLogs from '>'-prefixed reply lines.
 */
namespace Advent.TrsRmt
{
    public class Log
    {
        public readonly string Name = "";
        public readonly string Contents = "";

        internal Log(string Name, string Contents)
        {
            this.Name = Name;
            this.Contents = Contents;
        }
    }
}
