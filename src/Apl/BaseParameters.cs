using System;
using System.Collections.Generic;
using SELLEZO.Serial.Modbus.Rtu;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// パラメータ群の基底. Holds the client whose register image the items read and write.
    /// </summary>
    public class BaseParameters
    {
        public Client Client { get; set; }
    }

    /// <summary>
    /// Items of a parameter group; VisibleList builds a new list of the items to show on every access.
    /// </summary>
    public class ItemList<T> : List<T>
    {
        private readonly Predicate<T> visible;

        internal ItemList(Predicate<T> visible)
        {
            this.visible = visible;
        }

        public List<T> VisibleList => FindAll(visible);
    }
}
