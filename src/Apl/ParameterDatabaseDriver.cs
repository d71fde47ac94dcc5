using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SELLEZO.Serial.Modbus.Rtu;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// Parameter and maintenance definitions of one model (Sys\Parameters.xml).
    /// </summary>
    public class ParameterModel
    {
        /// <summary>Product number prefix the model applies to; empty applies to every product.</summary>
        public string Name { get; set; } = string.Empty;

        public string Version { get; set; } = string.Empty;

        public List<Parameter> Parameters { get; } = new List<Parameter>();

        public List<Maintenance> Maintenances { get; } = new List<Maintenance>();
    }

    /// <summary>
    /// The parameter database file.
    /// </summary>
    public class ParameterDatabase
    {
        public List<ParameterModel> Models { get; } = new List<ParameterModel>();
    }

    /// <summary>
    /// パラメータデータベース: loads the definitions of ModelName from DataBaseFilePath and binds
    /// them to a client.
    /// </summary>
    public class ParameterDatabaseDriver : Component
    {
        public string DataBaseFilePath { get; set; }

        /// <summary>Product number of the connected controller.</summary>
        public string ModelName { get; set; }

        [Browsable(false)]
        public Parameters Parameters { get; private set; }

        [Browsable(false)]
        public MaintenanceList MaintenanceList { get; private set; }

        /// <summary>
        /// Loads the model whose name is the longest prefix of ModelName. False when the file or the
        /// model is missing.
        /// </summary>
        public bool Load(Client client)
        {
            ParameterDatabase database = null;
            FileDriver.ReadFile(ref database, DataBaseFilePath);
            var model = database?.Models
                .Where(m => (ModelName ?? string.Empty).StartsWith(m.Name ?? string.Empty))
                .OrderByDescending(m => (m.Name ?? string.Empty).Length)
                .FirstOrDefault();
            if (model == null)
            {
                return false;
            }
            Parameters = new Parameters { Client = client, Version = model.Version };
            foreach (var item in model.Parameters)
            {
                Bind(item, Parameters);
                // ASCII fields are edited as text; the copy constructor leaves the texts to the caller.
                Parameters.Items.Add(item.Length == Length.ASCII16 || item.Length == Length.ASCII32
                    ? new AsciiParameter(item) { Text = item.Text, Info = item.Info, Unit = item.Unit }
                    : item);
            }

            MaintenanceList = new MaintenanceList { Client = client };
            foreach (var item in model.Maintenances)
            {
                Bind(item.Monitor, MaintenanceList);
                Bind(item.Warning, MaintenanceList);
                Bind(item.Setting, MaintenanceList);
                MaintenanceList.Items.Add(item);
            }
            return true;
        }

        private static void Bind(Parameter item, BaseParameters parent)
        {
            item.Parent = parent;
            item.ComboBoxes.ForEach(i => i.Parent = item);
        }
    }
}
