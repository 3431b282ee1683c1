using System;
using System.Collections.Generic;

namespace Advent.TrsRmt
{
    /// <summary>
    /// One event from a GET EVENT reply, built from its TYPE, TIME and WAVE lines plus any '&gt;'
    /// field lines.
    /// </summary>
    public class Event
    {
        public readonly List<EventField> Fields;
        public readonly int EventType = 0;		// Meaning code

        public readonly string Name = "";




        public readonly double Time = 0.0;		    // Time when event was triggered
        /// <summary>
        /// Built from the whole-second parts of the TIME line; stays MinValue when no TIME line
        /// arrives.
        /// </summary>
        public readonly DateTime PCTime = DateTime.MinValue;            // Time of the PC

        public readonly int ACWaveRefNum = 0;       // Ref Num of Saved AC waveform (pre and post triggering)
        public readonly int DCWaveRefNum = 0;       // Ref Num of Saved DC waveform (pre and post triggering)

        internal Event(string _Name, int _EventType, double _Time, DateTime _PCTime, int _ACWaveRefNum, int _DCWaveRefNum, List<EventField> _EventFields)
        {
            Name = _Name;
            EventType = _EventType;
            Time = _Time;
            PCTime = _PCTime;
            ACWaveRefNum = _ACWaveRefNum;
            DCWaveRefNum = _DCWaveRefNum;
            Fields = _EventFields;
        }
    }

    /// <summary>
    /// One name=value pair from a reply line starting with '&gt;', the '&gt;' removed from the
    /// name.
    /// </summary>
    public class EventField
    {
        public readonly string Name = "";
        public readonly string Value = "";

        internal EventField(string _Name, string _Value)
        {
            Name = _Name;
            Value = _Value;
        }
    }

}
