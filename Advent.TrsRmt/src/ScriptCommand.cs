/*
 * Script control actions; each name is sent verbatim after SCRIPT.
 */
namespace Advent.TrsRmt
{
    public enum ScriptCommand
    {
        END,
        PAUSE,
        RESUME,
        RUN
    }
}
