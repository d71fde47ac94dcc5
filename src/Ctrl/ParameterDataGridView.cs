using SELLEZO.Forms;
using SELLEZO.p5069_62.Apl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SELLEZO.p5069_62.Ctrl
{
    /// <summary>
    /// Grid of parameters (or maintenance items): the StrEdit column edits the value, choice
    /// parameters are edited with a combo, and the help of the current row is passed on through
    /// SetInfoEvent.
    /// </summary>
    public class ParameterDataGridView : AutoScaleDataGridView
    {
        public event SetInfoHandler SetInfoEvent;

        public int EnclosedWidth { get; set; }

        public Color HighlightBackColor { get; set; }

        public Color HighlightForeColor { get; set; }

        /// <summary>
        /// Columns whose cells are highlighted while the row's value is edited (to be written).
        /// </summary>
        public List<int> HighlightColumnIndexes { get; set; }

        public HorizontalAlignment RowHeaderAlignment { get; set; }

        public int RowHeaderIncrease { get; set; } = 1;

        public bool RowHeadersIsShowArrow { get; set; }

        public int RowHeaderStartIndex { get; set; } = 1;

        /// <summary>
        /// Raises SetInfoEvent with the title and help of the current row.
        /// </summary>
        public void SetInfo()
        {
            switch (CurrentRow?.DataBoundItem)
            {
                case Parameter parameter:
                    SetInfoEvent?.Invoke(this, new SetInfoEventArgs(parameter.CurrentText, parameter.CurrentInfo));
                    break;
                case Maintenance maintenance:
                    SetInfoEvent?.Invoke(this, new SetInfoEventArgs(maintenance.CurrentText, maintenance.CurrentInfo));
                    break;
            }
        }

        /// <summary>
        /// Gives the edit cell of every choice parameter a combo of its options in the current
        /// language.
        /// </summary>
        public void UpdateDataGridComboValue()
        {
            DataGridViewColumn column = Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.DataPropertyName == "StrEdit");
            if (column == null)
            {
                return;
            }
            foreach (DataGridViewRow row in Rows)
            {
                Parameter parameter = GetEditParameter(row.DataBoundItem);
                if (parameter != null && parameter.IsComboBox && parameter.CanEdit)
                {
                    row.Cells[column.Index] = new DataGridViewComboBoxCell
                    {
                        DataSource = parameter.VisibleComboBoxes,
                        DisplayMember = nameof(Apl.ComboBox.CurrentText),
                        ValueMember = nameof(Apl.ComboBox.StrValue),
                        FlatStyle = FlatStyle.Flat,
                    };
                }
            }
        }

        public void ApplyDpiScale()
        {
            RowTemplate.Height = (int)(RowTemplate.Height * PageSetup.DpiScale);
        }

        public void RefreshVerticalShowScrollBar()
        {
            PerformLayout();
            Invalidate();
        }

        public Bitmap GetFullScreenShot(Control area)
        {
            var bitmap = new Bitmap(area.Width, area.Height);
            area.DrawToBitmap(bitmap, new Rectangle(Point.Empty, area.Size));
            return bitmap;
        }

        private static Parameter GetEditParameter(object item)
        {
            return item as Parameter ?? (item as Maintenance)?.Setting;
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            SetInfo();
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            UpdateDataGridComboValue();
        }

        /// <summary>
        /// A value not among the options (e.g. an option hidden by its condition) is shown empty
        /// instead of raising an error.
        /// </summary>
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (HighlightColumnIndexes?.Contains(e.ColumnIndex) == true && 0 <= e.RowIndex &&
                GetEditParameter(Rows[e.RowIndex].DataBoundItem)?.Status == Status.Update)
            {
                e.CellStyle.BackColor = HighlightBackColor;
                e.CellStyle.ForeColor = HighlightForeColor;
            }
        }
    }

    public class MainteDataGridView : ParameterDataGridView
    {
    }
}
