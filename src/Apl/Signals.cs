using System.Collections.Generic;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// 端子割付. Each byte of the list is the signal number assigned to one terminal.
    /// </summary>
    internal abstract class Signals
    {
        private readonly List<byte> list;
        private readonly int enabledIoNum;

        protected Signals(List<byte> list, int enabledIoNum)
        {
            this.list = list;
            this.enabledIoNum = enabledIoNum;
        }

        /// <summary>Signal names indexed by signal number.</summary>
        protected abstract string[] Name { get; }

        /// <summary>
        /// The signal name of every terminal: "-" for none, and "(n)" replaced by the terminal number,
        /// so a general input on terminal 2 is "IN2".
        /// </summary>
        public new List<string> ToString()
        {
            var names = new List<string>();
            var table = Name;
            for (int pin = 0; pin < enabledIoNum && pin < list.Count; pin++)
            {
                var name = list[pin] < table.Length ? table[list[pin]] : string.Empty;
                names.Add(string.IsNullOrEmpty(name) ? "-" : name.Replace("(n)", pin.ToString()));
            }
            return names;
        }
    }
}
