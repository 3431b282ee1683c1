/*
 * Script states that GetStatus parses by name; _NOSTATUS marks absent or unknown values.
 */
namespace Advent.TrsRmt
{
    public enum ScriptState
    {
        _NOSTATUS=-1,
        STOP,
        RUN,
        PAUSE,
        IDLE,
        ERROR
    }
}
