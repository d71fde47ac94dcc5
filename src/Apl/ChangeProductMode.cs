/*
 * Decides whether the product's mode may change by reading coil 0x30 over Modbus RTU and asking
 * the user in top-most message boxes: monitor mode prompts only when the coil is set, and test
 * mode only when it is clear.
 */
using SELLEZO.Forms;
using SELLEZO.Serial.Modbus.Rtu;
using SELLEZO.p5069_62.Properties;
using System.Windows.Forms;

namespace SELLEZO.p5069_62.Apl
{
    internal static class ChangeProductMode
    {
		/// <summary>
		/// 監視モード遷移確認
		/// </summary>
		internal static bool SetMonitorMode(Client client, MessageBoxButtons messageBoxButton = MessageBoxButtons.OKCancel)
		{
			// A null client or a clear coil allows the switch with no prompt.
			if (client != null && client.Coils.ReadOutData(0x30, 0x01)[0])
			{
				// Only OK counts, so buttons without OK, such as YesNo, yield false.
				bool isSet = (TopMostMessageBox.Show(Resources.MsgSetMonitorMode, Resources.MsgInfoTitle,
					messageBoxButton, MessageBoxIcon.Information,
					MessageBoxDefaultButton.Button2) == DialogResult.OK);
				// Each further warning runs only after OK, and any cancel returns false.
				if (isSet)
				{
					isSet = (TopMostMessageBox.Show(Resources.MsgSetMonitorModeCaution1, Resources.MsgCautionTitle,
						MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button2) == DialogResult.OK);
					if (isSet)
					{
						isSet = (TopMostMessageBox.Show(Resources.MsgSetMonitorModeCaution2, Resources.MsgCautionTitle,
							MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
							MessageBoxDefaultButton.Button2) == DialogResult.OK);
					}
				}
				return isSet;
			}
			return true;
		}
		/// <summary>
		/// テストモード遷移確認
		/// </summary>
		internal static bool SetTestMode(Client client)
		{
			// A null client returns true before the reads below.
			if (client != null ? client.Coils.ReadOutData(0x30, 0x01)[0] : true)
			{
				return true;
			}
			// Register 0x0d equal to 1 refuses the switch.
			if (client.Register.Read(0x0d, 0x001)[0] == 1)
			{
				TopMostMessageBox.Show(Resources.MsgErrorEnableSw, Resources.MsgInfoTitle, MessageBoxButtons.OK,
					MessageBoxIcon.Information);
				return false;
			}

			return TopMostMessageBox.Show(Resources.MsgSetTestMode, Resources.MsgInfoTitle,
					MessageBoxButtons.OKCancel, MessageBoxIcon.Information,
					MessageBoxDefaultButton.Button2) == DialogResult.OK;
		}
	}
}
