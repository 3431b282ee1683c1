/*
 * Parses one device line from a GET DEVICES reply into named fields. Text after the first '=' is
 * split on ':' and taken by position: status, identifier, serial number, name, software version
 * and hardware version. Missing fields stay empty and extra fields are ignored.
 */
using System;

namespace Advent.TrsRmt
{
    public class DeviceInfo
    {
        public readonly char DeviceID = '?';

        public readonly string InfoString = "";
        public readonly string Status = "";
        public readonly string Identifier = "";
        public readonly string SerialNumber = "";
        public readonly string Name = "";
        public readonly string SoftwareVersion = "";
        public readonly string HardwareVersion = "";

        internal DeviceInfo(string Info)
        {
            InfoString = Info;

            //Cut off leading INFO=
            Info = Info.Substring(Info.IndexOf('=') + 1);
            int Index = 0;
            foreach(string s in Info.Split(':'))
            {
                switch(Index)
                {
                    case 0 : Status = s; break;
                    case 1:
                        Identifier = s;
                        // DeviceID is the identifier's first character; an empty identifier makes
                        // s[0] throw.
                        DeviceID = s[0];
                        break;
                    case 2: SerialNumber = s; break;
                    case 3: Name = s; break;
                    case 4: SoftwareVersion = s; break;
                    case 5: HardwareVersion = s; break;
                }
                Index++;
            }
        }

    }
}
