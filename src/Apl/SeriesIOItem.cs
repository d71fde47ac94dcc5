/*
 * Holds a device contact number with its IO name and series name, set once through the
 * constructor. Whether the IO is negative is derived from the name on every read.
 */
using System;
using System.Linq;

namespace SELLEZO.p5069_62.Apl
{
    public class SeriesIOItem
    {
        /// <summary>
        /// Leaves ContactNo at 0 and both names null.
        /// </summary>
        public SeriesIOItem()
        {
        }

        /// <summary>
        /// Properties have private setters, so values are fixed after construction.
        /// </summary>
        public SeriesIOItem(uint contactNo, string ioName, string seriesName) : this()
        {
            ContactNo = contactNo;
            IOName = ioName;
            SeriesName = seriesName;
        }

        /// <summary>
        /// デバイス(No)
        /// </summary>
        public uint ContactNo
        {
            get;
            private set;
        }
        public string IOName
        {
            get;
            private set;
        }
        public string SeriesName
        {
            get;
            private set;
        }


        public bool IsNegative
        {
            get
            {
                // True when the IO name contains an asterisk anywhere, e.g. "X*1".
                return IOName.Contains("*");
            }
        }
    }
}
