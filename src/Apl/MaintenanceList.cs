using System.Collections.Generic;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// メンテナンス一覧
    /// </summary>
    public class MaintenanceList : BaseParameters
    {
        public ItemList<Maintenance> Items { get; } = new ItemList<Maintenance>(i => i.Setting.IsRequired);

        /// <summary>Reads monitor, warning and setting of every item from the register image.</summary>
        public void UpdateParameters()
        {
            foreach (var item in Items)
            {
                Parts(item).ForEach(i => i.UpdateParameter());
            }
        }

        /// <summary>Reads the polled monitor and warning values only, so edits of the settings stay.</summary>
        public void UpdateMonitorParameters()
        {
            foreach (var item in Items)
            {
                item.Monitor.UpdateParameter();
                item.Warning.UpdateParameter();
            }
        }

        public void UpdateUnit()
        {
            foreach (var item in Items)
            {
                Parts(item).ForEach(i => i.UpdateUnit());
            }
        }

        /// <summary>Writes the edited settings into the register image.</summary>
        public void ApplyEdit()
        {
            Items.FindAll(i => i.Setting.Status == Status.Update).ForEach(i => i.Setting.ApplyEdit());
        }

        private static List<Parameter> Parts(Maintenance item)
        {
            return new List<Parameter> { item.Monitor, item.Warning, item.Setting };
        }
    }
}
