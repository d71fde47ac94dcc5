using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SELLEZO.Forms;
using SELLEZO.Serial.Modbus;
using SELLEZO.Serial.Modbus.Rtu;
using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Properties;

namespace SELLEZO.p5069_62.Dlg
{
    /// <summary>
    /// 接続画面: the port and station to connect to, and the program version. A connection opens
    /// the main window; when the main window closes (closed or the link lost), this one returns.
    /// </summary>
    public class DlgTop : Form
    {
        private readonly System.Windows.Forms.ComboBox ComboPort = new System.Windows.Forms.ComboBox { Location = new Point(110, 20), Width = 150 };
        private readonly SELLEZO.Forms.NumericUpDown NumericStation = new SELLEZO.Forms.NumericUpDown { Location = new Point(110, 55), Width = 150, Minimum = 1, Maximum = 247 };
        private readonly Button ButtonConnect = new Button { Location = new Point(110, 95), Size = new Size(150, 32) };
        private readonly Label LabelPort = new Label { Location = new Point(15, 23), AutoSize = true };
        private readonly Label LabelStation = new Label { Location = new Point(15, 58), AutoSize = true };
        private readonly Label LabelVersion = new Label { Location = new Point(15, 145), AutoSize = true };

        public DlgTop()
        {
            Text = "Actuator Setup Tool";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(290, 175);
            LabelVersion.Text = "Ver. " + Mac.AppliVersion;
            ComboPort.Items.AddRange(Client.GetPortNames());
            ComboPort.SelectedIndex = 0;
            ButtonConnect.Click += ButtonConnect_Click;
            AcceptButton = ButtonConnect;
            Controls.AddRange(new Control[] { LabelPort, ComboPort, LabelStation, NumericStation, ButtonConnect, LabelVersion });
        }

        /// <summary>
        /// The texts follow the language chosen in the options each time the window is shown.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            LabelPort.Text = Resources.DlgTopLabelPort;
            LabelStation.Text = Resources.DlgTopLabelStation;
            ButtonConnect.Text = Resources.DlgTopButtonConnect;
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Opens the link, reads the controller's image and the definitions of its model, and
        /// builds the main window on them. Null (after a message) when the controller does not
        /// answer.
        /// </summary>
        internal DlgMain Connect(string portName, byte station)
        {
            var client = new EacClient();
            if (client.Open(portName, station) != ErrorCode.None || client.ReadImage() != ErrorCode.None)
            {
                client.Close();
                TopMostMessageBox.Show(Resources.ControllerNotFound, Resources.MsgErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            var database = new ParameterDatabaseDriver
            {
                DataBaseFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sys", "Parameters.xml"),
                ModelName = Encoding.ASCII.GetString(client.Register.Read(0x03DC, 16).ToArray()).Replace("\0", string.Empty),
            };
            database.Load(client);
            return new DlgMain(client, database.Parameters, database.MaintenanceList, AlarmInfos.Deserialize("AlarmInfos.xml") ?? new AlarmInfos());
        }

        private void ButtonConnect_Click(object sender, EventArgs e)
        {
            using (DlgMain main = Connect(ComboPort.Text, (byte)NumericStation.Value))
            {
                if (main != null)
                {
                    Hide();
                    main.ShowDialog();
                    Show();
                }
            }
        }
    }
}
