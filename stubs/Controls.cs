// Stands in for the suite's control libraries that the module's forms use: ListViewSorter,
// ExControls, TextBoxEditorControl, WindowsControlLibrary1, CtrlLib and GenericCommandLink.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ListViewSorter
{
    public enum HeaderStyles
    {
        sortable,
        ColumnNumberic,
        ColumnDate
    }

    public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);

    public class SubItemEventArgs : EventArgs
    {
        public SubItemEventArgs(ListViewItem item, int subItem)
        {
            Item = item;
            SubItem = subItem;
        }

        public ListViewItem Item { get; private set; }
        public int SubItem { get; private set; }
    }

    /// <summary>A list view that sorts by the clicked column, as number, date or text, and reports clicked cells.</summary>
    public class ListViewEx : ListView, IComparer
    {
        private readonly Dictionary<int, HeaderStyles> styles = new Dictionary<int, HeaderStyles>();
        private readonly Dictionary<int, CultureInfo> cultures = new Dictionary<int, CultureInfo>();
        private int sortColumn;
        private bool descending;

        public event SubItemEventHandler SubItemClicked;

        /// <summary>Whether a cell is reported on a double click rather than a single one.</summary>
        public bool DoubleClickActivation { get; set; }

        public void setColumnStyle(int column, HeaderStyles style)
        {
            styles[column] = style;
        }

        public void setDateColumnStyle(int column, CultureInfo culture)
        {
            styles[column] = HeaderStyles.ColumnDate;
            cultures[column] = culture;
        }

        public void ReSort()
        {
            ListViewItemSorter = this;
            Sort();
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            descending = e.Column == sortColumn && !descending;
            sortColumn = e.Column;
            ReSort();
            base.OnColumnClick(e);
        }

        int IComparer.Compare(object x, object y)
        {
            string a = CellText((ListViewItem)x), b = CellText((ListViewItem)y);
            HeaderStyles style;
            styles.TryGetValue(sortColumn, out style);
            decimal numberA, numberB;
            DateTime dateA, dateB;
            int result;
            if (style == HeaderStyles.ColumnNumberic && decimal.TryParse(a, NumberStyles.Number, CultureInfo.CurrentCulture, out numberA)
                && decimal.TryParse(b, NumberStyles.Number, CultureInfo.CurrentCulture, out numberB))
                result = numberA.CompareTo(numberB);
            else if (style == HeaderStyles.ColumnDate && DateTime.TryParse(a, cultures[sortColumn], DateTimeStyles.None, out dateA)
                && DateTime.TryParse(b, cultures[sortColumn], DateTimeStyles.None, out dateB))
                result = dateA.CompareTo(dateB);
            else
                result = string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
            return descending ? -result : result;
        }

        private string CellText(ListViewItem item)
        {
            return sortColumn < item.SubItems.Count ? item.SubItems[sortColumn].Text : "";
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!DoubleClickActivation) RaiseSubItemClicked(e.Location);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (DoubleClickActivation) RaiseSubItemClicked(e.Location);
        }

        private void RaiseSubItemClicked(Point point)
        {
            ListViewHitTestInfo hit = HitTest(point);
            if (hit.Item != null && SubItemClicked != null)
                SubItemClicked(this, new SubItemEventArgs(hit.Item, hit.Item.SubItems.IndexOf(hit.SubItem)));
        }
    }

    public class ExListViewSorter : ListViewEx
    {
    }
}

namespace ExControls
{
    /// <summary>A date picker whose Value may be null, shown empty; Delete empties it.</summary>
    public class ExDateTimePicker : DateTimePicker
    {
        private bool empty;

        public ExDateTimePicker()
        {
            Format = DateTimePickerFormat.Custom;
            Value = null;
        }

        public new DateTime? Value
        {
            get { return empty ? (DateTime?)null : base.Value; }
            set
            {
                empty = value == null;
                if (value != null) base.Value = value.Value;
                CustomFormat = empty ? " " : "dd/MM/yyyy";
            }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            if (empty) Value = base.Value;
            base.OnValueChanged(eventargs);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) Value = null;
            base.OnKeyDown(e);
        }
    }
}

namespace TextBoxEditorControl
{
    public class TextBoxEditor : TextBox
    {
    }
}

namespace WindowsControlLibrary1
{
    /// <summary>A text box that takes digits only.</summary>
    public class ControlNumberEdit : TextBox
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)) e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}

namespace CtrlLib
{
    /// <summary>A text box for a whole number from Min to Max.</summary>
    public class NumEdit : TextBox
    {
        public enum NumEditType
        {
            Integer
        }

        public NumEditType InputType { get; set; }
        public double Max { get; set; }
        public double Min { get; set; }
        public float MaxOfValue { get; set; }
        public float MinOfValue { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                string text = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString());
                double value;
                e.Handled = !char.IsDigit(e.KeyChar) || !double.TryParse(text, out value) || value > Max || value < Min;
            }
            base.OnKeyPress(e);
        }
    }
}

namespace GenericCommandLink
{
    /// <summary>A clickable header link with an image; the active one is drawn bold on a highlight.</summary>
    public class CommandLink : Control
    {
        public enum VerticalAlign
        {
            Top,
            Middle,
            Bottom
        }

        private bool active;

        public CommandLink()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Cursor = Cursors.Hand;
        }

        public string HeaderText { get; set; }
        public string DescriptionText { get; set; }
        public Image Image { get; set; }
        public VerticalAlign ImageVerticalAlign { get; set; }

        public void setActive(bool value)
        {
            active = value;
            Font = new Font(Font, value ? FontStyle.Bold : FontStyle.Regular);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (active) e.Graphics.FillRectangle(SystemBrushes.GradientActiveCaption, ClientRectangle);
            int x = 2;
            if (Image != null)
            {
                int free = Height - Image.Height;
                int y = ImageVerticalAlign == VerticalAlign.Top ? 0 : ImageVerticalAlign == VerticalAlign.Middle ? free / 2 : free;
                e.Graphics.DrawImage(Image, x, y, Image.Width, Image.Height);
                x += Image.Width + 4;
            }
            string text = string.IsNullOrEmpty(DescriptionText) ? HeaderText : HeaderText + "\n" + DescriptionText;
            TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(x, 0, Width - x, Height), ForeColor, TextFormatFlags.VerticalCenter);
            base.OnPaint(e);
        }
    }
}
