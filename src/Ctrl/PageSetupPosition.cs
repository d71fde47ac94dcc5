using SELLEZO.Forms;
using SELLEZO.p5069_62.Apl;
using SELLEZO.Serial.Modbus.Rtu;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SELLEZO.p5069_62.Ctrl
{
    /// <summary>
    /// Base of the position setups. Positions live in the point table: entry n starts at word
    /// 1040 + 16 × n (0 origin, 1 end, 2 middle) with the target at +2 (DW, 0.01 mm), the push
    /// thrust at +6 (W, 0 = positioning) and the in-position width at +14 (DW). When pushing, the
    /// target is where the push starts and the in-position width is the push distance, so the
    /// stroke end shown is target ∓ width.
    /// </summary>
    public class PageSetupPosition : PageSetup
    {
        public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);

        public enum PositionError
        {
            None = 0,
            MiddleOutOfRange = 1,
        }

        private const uint pointTable = 1040;
        private const uint pointSize = 16;
        private bool isValueChanging;

        protected NumericUpDownWithColorHeader EndPositionObject;
        protected NumericUpDownWithColorHeader OrigPositionObject;
        protected NumericUpDownWithColorHeader PushToEndObject;
        protected NumericUpDownWithColorHeader PushToOrigObject;
        protected NumericUpDownWithColorHeader MiddlePositionObject;
        protected PictureBox PictureBoxObject;

        public event PositionChangedEventHandler ValueChanged;

        public Color BorderColor { get; set; } = Color.Transparent;

        public int BorderSize { get; set; }

        protected decimal CurrentPosition => Client.Register.ReadDWord(36864) / 100M;

        /// <summary>
        /// A setup is shown inside a page and leaves the link to the page's polling.
        /// </summary>
        protected override void OnVisibleChanged()
        {
        }

        /// <summary>
        /// Loads the positions from the register image (committed) and shows the push panels of
        /// the ends whose thrust is set.
        /// </summary>
        public override void SetClient(Client client)
        {
            base.SetClient(client);
            if (Client == null)
            {
                return;
            }
            int count = MiddlePositionObject == null ? 2 : 3;
            var pos = new long[count];
            var thrust = new int[count];
            var inpos = new long[count];
            for (uint i = 0; i < count; i++)
            {
                pos[i] = Client.Register.ReadDWord(pointTable + pointSize * i + 2);
                thrust[i] = Client.Register.ReadWord(pointTable + pointSize * i + 6);
                inpos[i] = Client.Register.ReadDWord(pointTable + pointSize * i + 14);
            }
            LoadPositions(() =>
            {
                UpdateInitParameters(pos, thrust, inpos);
                VisiblePushToOrigin(0 < thrust[0]);
                VisiblePushToEnd(0 < thrust[1]);
            });
            RotateImage();
        }

        /// <summary>
        /// Loads the positions saved in a backup file as edits (not committed); values the file
        /// lacks keep the register image's.
        /// </summary>
        public void SetFileParameter(BackupFile file)
        {
            int count = MiddlePositionObject == null ? 2 : 3;
            var pos = new long[count];
            var thrust = new int[count];
            var inpos = new long[count];
            for (uint i = 0; i < count; i++)
            {
                uint address = pointTable + pointSize * i;
                pos[i] = FileValue(file, address + 2, Length.SDW, Client.Register.ReadDWord(address + 2));
                thrust[i] = FileValue(file, address + 6, Length.W, Client.Register.ReadWord(address + 6));
                inpos[i] = FileValue(file, address + 14, Length.DW, Client.Register.ReadDWord(address + 14));
            }
            LoadPositions(() => UpdateInitParameters(pos, thrust, inpos, false));
        }

        private static int FileValue(BackupFile file, uint address, Length length, int current)
        {
            int value = 0;
            return file.GetBaseParameterValue((int)address, length, ref value) ? value : current;
        }

        /// <summary>
        /// Runs a load with the change handler held off, so no limit is applied to half-loaded
        /// values, then reports the loaded positions once.
        /// </summary>
        private void LoadPositions(Action load)
        {
            isValueChanging = true;
            try
            {
                load();
            }
            finally
            {
                isValueChanging = false;
            }
            ParameterValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Positions parameters are read from the register image (SetClient); the parameter set
        /// adds nothing this setup shows.
        /// </summary>
        public void InitParams(Parameters param)
        {
        }

        /// <summary>
        /// Point table writes for the edited positions; with isForceUpdate every position is
        /// written, e.g. after the push/positioning choice changed the meaning of the values.
        /// </summary>
        public List<UpdateList> GetChanges(bool isForceUpdate = false)
        {
            var list = new List<UpdateList>();
            bool pushToOrigin = IsShown(PushToOrigObject);
            bool pushToEnd = IsShown(PushToEndObject);
            AddChange(list, 2, pushToOrigin ? PushToOrigObject.EditValue : OrigPositionObject.EditValue, isForceUpdate);
            AddChange(list, pointSize + 2, pushToEnd ? PushToEndObject.EditValue : EndPositionObject.EditValue, isForceUpdate);
            if (pushToOrigin)
            {
                AddChange(list, 14, PushToOrigObject.EditValue - OrigPositionObject.EditValue, isForceUpdate);
            }
            if (pushToEnd)
            {
                AddChange(list, pointSize + 14, EndPositionObject.EditValue - PushToEndObject.EditValue, isForceUpdate);
            }
            if (MiddlePositionObject != null)
            {
                AddChange(list, pointSize * 2 + 2, MiddlePositionObject.EditValue, isForceUpdate);
            }
            return list;
        }

        private void AddChange(List<UpdateList> list, uint offset, decimal value, bool isForceUpdate)
        {
            uint address = pointTable + offset;
            int raw = (int)Math.Round(value * 100M);
            if (isForceUpdate || raw != Client.Register.ReadDWord(address))
            {
                list.Add(new UpdateList((ushort)address, 2, Mac.IntToBytes<int>(raw)));
            }
        }

        /// <summary>
        /// A push panel counts as on while it is shown (the setup itself is visible when its
        /// changes are asked for).
        /// </summary>
        private static bool IsShown(Control control)
        {
            return control?.Parent?.Visible ?? false;
        }

        /// <summary>
        /// MiddleOutOfRange when a middle position lies outside origin..end.
        /// </summary>
        public PositionError CheckParameters()
        {
            if (MiddlePositionObject != null &&
                (MiddlePositionObject.EditValue < OrigPositionObject.EditValue || EndPositionObject.EditValue < MiddlePositionObject.EditValue))
            {
                return PositionError.MiddleOutOfRange;
            }
            return PositionError.None;
        }

        /// <summary>
        /// While the cycle time is being set the stroke is fixed, so the positions are locked.
        /// </summary>
        public void EnableCycleTimeSetup(bool enabled = true)
        {
            PictureBoxObject.Enabled = !enabled;
        }

        /// <summary>
        /// Places the callouts for the current picture size.
        /// </summary>
        public void RotateImage()
        {
            Size size = PictureBoxObject?.ClientSize ?? ClientSize;
            int y = size.Height * 3 / 5;
            SetPoint(new PositionImage
            {
                OriginPoint = new Point(size.Width / 10, y),
                PushToOriginPoint = new Point(size.Width / 5, y),
                MiddlePoint = new Point(size.Width / 2, y),
                PushToEndPoint = new Point(size.Width * 4 / 5, y),
                EndPoint = new Point(size.Width * 9 / 10, y),
            });
        }

        public override void UpdateUnit()
        {
            var unit = Unit.CurrentUnit == Unit.UnitType.Inch ? SELLEZO.Forms.NumericUpDown.DisplayUnit.inch : SELLEZO.Forms.NumericUpDown.DisplayUnit.mm;
            foreach (var position in new[] { OrigPositionObject, EndPositionObject, PushToOrigObject, PushToEndObject, MiddlePositionObject })
            {
                if (position != null)
                {
                    position.Unit = unit;
                }
            }
        }

        public virtual void VisiblePushToEnd(bool visible = true)
        {
            PushToEndObject.Parent.Visible = visible;
        }

        public virtual void VisiblePushToOrigin(bool visible = true)
        {
            PushToOrigObject.Parent.Visible = visible;
        }

        /// <summary>
        /// Shared handler of the position inputs: re-applies the limits between them and reports
        /// [origin, end(, middle)].
        /// </summary>
        protected void ParameterValueChanged(object sender, EventArgs e)
        {
            if (isValueChanging)
            {
                return;
            }
            isValueChanging = true;
            try
            {
                UpdatePositionLimit();
            }
            finally
            {
                isValueChanging = false;
            }
            var args = new PositionChangedEventArgs();
            args.PositionList.Add(OrigPositionObject.EditValue);
            args.PositionList.Add(EndPositionObject.EditValue);
            if (MiddlePositionObject != null)
            {
                args.PositionList.Add(MiddlePositionObject.EditValue);
            }
            ValueChanged?.Invoke(sender, args);
        }

        protected virtual void SetPoint(PositionImage position)
        {
        }

        protected virtual void UpdatePositionLimit()
        {
        }

        /// <summary>
        /// Shows raw positions (0.01 mm): pos and inpos per point, thrust 0 for positioning.
        /// isCommit false leaves them as unsaved edits.
        /// </summary>
        protected virtual void UpdateInitParameters(long[] pos, int[] thrust, long[] inpos, bool isCommit = true)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (0 < BorderSize)
            {
                using (var pen = new Pen(BorderColor, BorderSize))
                {
                    e.Graphics.DrawRectangle(pen, BorderSize / 2f, BorderSize / 2f, Width - BorderSize, Height - BorderSize);
                }
            }
        }
    }
}
