/*
 * Chooses which stored event GET EVENT returns; the enum name is sent.
 */
namespace Advent.TrsRmt
{
    public enum EventSelector
    {
        FIRST,
        LAST,
        NEXT,
        PREV,
        CURRENT
    }
}
