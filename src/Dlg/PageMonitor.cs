/*
 * Hosts the alarm monitor and wave monitor sub pages as two tabs and forwards client, reload
 * dialog, culture, unit and flash calls to both. Each time the page becomes visible it locks the
 * panel, clears the cyclic frames and sends one batch of Modbus coil writes. When that batch
 * completes, the panel unlocks and cyclic comms start on both sub pages. A failed batch instead
 * marks the client offline and tries a reload, which can resend the batch. Leaving a tab while the
 * wave monitor runs needs the user's confirmation.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SELLEZO.Serial.Modbus;
using SELLEZO.p5069_62.Apl;
using SELLEZO.p5069_62.Ctrl;
using SELLEZO.p5069_62.Properties;
using SELLEZO.Serial.Modbus.Rtu;
using SELLEZO.Forms;

namespace SELLEZO.p5069_62.Dlg
{
	public partial class PageMonitor : PageSetup
	{
		#region Members

		/// <summary>
		/// Language applied by the last ApplyCulture call; resources are reapplied only when
		/// Settings.Default.Language differs from it.
		/// </summary>
		string currentCulture = string.Empty;

		/// <summary>
		/// The setter passes the same reload dialog on to both sub pages, so all three always share
		/// it.
		/// </summary>
		public override ReloadDialog DlgReload
		{
			get
			{
				return base.DlgReload;
			}
			set
			{
				base.DlgReload = value;
				pageAlarmMonitor.DlgReload = value;
				pageWaveMonitor.DlgReload = value;
			}
		}

		/// <summary>
		/// The page counts as locked while either sub page is locked.
		/// </summary>
		public override bool IsPanelLock => pageAlarmMonitor.IsPanelLock || pageWaveMonitor.IsPanelLock;

		public bool DuringWaveMonitor => pageWaveMonitor.DuringWaveMonitor;

		public void StopWaveMonitor() => pageWaveMonitor.StopWaveMonitor();

		public override void FormFlash()
		{
			pageAlarmMonitor.FormFlash();
			pageWaveMonitor.FormFlash();
		}

		#endregion

		#region Constructor

		public PageMonitor()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Methods

		public void InitParams(Parameters param, MaintenanceList mainteList)
		{
			// Index 0 (the alarm tab) is selected before both sub pages receive the parameters.
			ShowAlarmTab();
			pageAlarmMonitor?.InitParams(param, mainteList);
			pageWaveMonitor?.InitParams(param, mainteList);
		}

		public void ShowAlarmTab()
		{
			TabAlarm.TabControl.SelectedIndex = 0;
			pageAlarmMonitor.PrepareApplyCulture();
			pageAlarmMonitor.OnCheckedChangedToggleViewMode(false);
		}

		#endregion

		#region Protected Methods

		protected override void OnVisibleChanged()
		{
			// Skipped while flashing, so a flash alone never resends the init frames.
			if (Visible && !isFlashing)
			{
				UpdateUnit();
				SetMonitorMode();
			}
		}

		private void SetMonitorMode()
		{
			Client.CyclicMessageFrames = null;
			IsPanelLock = true;
			// This frame gets three writes, to coils 49, 48 and 24, each set to false.
			var mfOpMode = MessageFrame.New(FunctionCode.ForceSingleCoil);
			mfOpMode.SetQueryInformation((ushort)49, false);
			mfOpMode.SetQueryInformation((ushort)48, false);
			mfOpMode.SetQueryInformation((ushort)24, false);

			var mfSvrMif = MessageFrame.New(FunctionCode.ForceMultipleCoils);
			// Eight consecutive coils starting at 26, all set to false.
			mfSvrMif.SetQueryInformation((ushort)26, (ushort)8, new List<bool> { false, false, false, false, false, false, false, false });

			var mfAlarmMonitor = MessageFrame.New(FunctionCode.ForceSingleCoil);
			mfAlarmMonitor.SetQueryInformation((ushort)25, false);

			// The three frames go in one batch with Modbus_InitCommandCompleted as its handler;
			// when Client is null nothing is sent and the panel stays locked.
			Client?.SendMessages(new MessageFrames(-1, new ReceiveHandler(Modbus_InitCommandCompleted), null)
			{
				mfOpMode,
				mfSvrMif,
				mfAlarmMonitor,
			});
		}

		/// <summary>
		/// 受信コマンド完了時。
		/// </summary>
		/// <param name="sender">送信者。</param>
		/// <param name="e">イベント パラメーター。</param>
		public void Modbus_InitCommandCompleted(object sender, ReceiveEventArgs e)
		{
			// The panel unlocks whatever the result. On failure the client goes offline, and a
			// reload may resend the init frames, which lock the panel again: their completion
			// starts cyclic comms. Otherwise they start here.
			IsPanelLock = false;
			if (e.ErrorCode != ErrorCode.Success)
			{
				Client.IsOffline = true;
				Reload();
				if (IsPanelLock)
				{
					return;
				}
			}
			StartPageCyclicComms();
		}

		/// <summary>
		/// リロード
		/// </summary>
		private void Reload()
		{
			// Nothing happens while the reload dialog is shown. Otherwise the init frames are
			// resent only when ReloadClient reports Normal, which locks the panel again; that is
			// what the IsPanelLock check in the caller tests.
			if (!DlgReload.Visible)
			{
				if (ReloadClient() == PageBackEventArgs.CommsStatus.Normal)
				{
					SetMonitorMode();
				}
			}
		}

		public void GetAlarmDone()
		{
			// Status is refreshed before the alarm log.
			pageAlarmMonitor.UpdateStatus();
			pageAlarmMonitor.SetAlarmLog();
		}

		public override void SetClient(Client client)
		{
			// The base class and both sub pages receive the same client.
			base.SetClient(client);
			pageAlarmMonitor.SetClient(client);
			pageWaveMonitor.SetClient(client);
		}

		public override void SetAlarmInfos(AlarmInfos alarms)
		{
			base.SetAlarmInfos(alarms);
			pageAlarmMonitor.SetAlarmInfos(alarms);
		}

		#endregion

		#region Public Methods

		public override void ApplyCulture()
		{
			if (!currentCulture.Equals(Settings.Default.Language))
			{
				// PrepareApplyCulture runs before the resources and currentCulture change.
				pageAlarmMonitor.PrepareApplyCulture();

				currentCulture = Settings.Default.Language;
				Common.ApplyResources(this, Settings.Default.Language);
				pageAlarmMonitor.ApplyCulture();
				pageWaveMonitor.ApplyCulture();
				base.ApplyCulture();
			}
		}

		public override void UpdateUnit()
		{
			pageAlarmMonitor.UpdateUnit();
			pageWaveMonitor.UpdateUnit();
			base.UpdateUnit();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// 周期通信開始。
		/// </summary>
		private void StartPageCyclicComms()
		{
			pageAlarmMonitor.StartCyclicComms();
			pageWaveMonitor.StartCyclicComms();
		}

		private void PageMonitor_BackPage(object sender, PageBackEventArgs e)
		{
			OnBackPage(e);
		}

		private void TabAlarm_TabControl_Selecting(object sender, TabControlCancelEventArgs e)
		{
			// OK stops the wave monitor and lets the tab change go ahead; Cancel sets e.Cancel,
			// which keeps the current tab and leaves the monitor running.
			if (DuringWaveMonitor)
			{
				if (TopMostMessageBox.Show(Resources.MsgConfirmStopWaveMonitor, Resources.MsgInfoTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
				{
					StopWaveMonitor();
				}
				else
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Every tab switch restarts cyclic comms on both sub pages.
		/// </summary>
		private void TabAlarm_TabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			StartPageCyclicComms();
		}

		#endregion
	}
}
