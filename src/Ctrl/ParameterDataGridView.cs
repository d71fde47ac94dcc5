using SELLEZO.Forms;
using SELLEZO.p5069_62.Apl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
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

        private CurrencyManager boundList;

        /// <summary>
        /// Only the designer's columns are shown, not one per property of the bound items.
        /// </summary>
        public ParameterDataGridView()
        {
            AutoGenerateColumns = false;
        }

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
                    row.Cells[column.Index] = new OptionCell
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

        /// <summary>
        /// Rows are also made again when the bound list is reset (values read again), which Mono
        /// does without this event, so the combos follow the list's resets as well.
        /// </summary>
        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            UpdateDataGridComboValue();
            // Subscribed again after the grid's own handler, which each binding adds anew.
            if (boundList != null)
            {
                boundList.ListChanged -= BoundList_ListChanged;
            }
            boundList = DataSource == null ? null : BindingContext?[DataSource, DataMember] as CurrencyManager;
            if (boundList != null)
            {
                boundList.ListChanged += BoundList_ListChanged;
            }
        }

        private void BoundList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset)
            {
                UpdateDataGridComboValue();
            }
        }

        /// <summary>
        /// A value not among the options (e.g. an option hidden by its condition) is shown empty
        /// instead of raising an error.
        /// </summary>
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        /// <summary>
        /// A combo cell shows the text of its option; an edited value to be written is highlighted,
        /// one outside its limits is shown red.
        /// </summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            Parameter parameter = 0 <= e.RowIndex ? GetEditParameter(Rows[e.RowIndex].DataBoundItem) : null;
            if (parameter == null)
            {
                return;
            }
            if (Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewComboBoxCell && long.TryParse(e.Value as string, out long raw))
            {
                e.Value = parameter.GetComboEditValue(raw);
                e.FormattingApplied = true;
            }
            if (HighlightColumnIndexes?.Contains(e.ColumnIndex) == true && parameter.Status != Status.NotChanged)
            {
                bool update = parameter.Status == Status.Update;
                e.CellStyle.BackColor = update ? HighlightBackColor : e.CellStyle.BackColor;
                e.CellStyle.ForeColor = update ? HighlightForeColor : Color.Red;
            }
        }
    }

    /// <summary>
    /// Combo cell of a choice parameter: the text chosen is stored as the option's value.
    /// </summary>
    public class OptionCell : DataGridViewComboBoxCell
    {
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            Apl.ComboBox option = (DataSource as List<Apl.ComboBox>)?.Find(i => i.CurrentText == formattedValue as string);
            return option?.StrValue ?? base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
    }

    public class MainteDataGridView : ParameterDataGridView
    {
    }
}
