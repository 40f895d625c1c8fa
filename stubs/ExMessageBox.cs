// Stands in for the suite's SupportLibrary.Forms.ExMessageBox: its own modal message box, which
// returns the button the user pressed.
using System.Drawing;
using System.Windows.Forms;

namespace SupportLibrary.Forms
{
    public class ExMessageBox : Form
    {
        private ExMessageBox(string text, string caption, MessageBoxButtons buttons)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.FlowDirection = FlowDirection.TopDown;
            panel.AutoSize = true;
            panel.Padding = new Padding(10);
            Label label = new Label();
            label.Name = "lblMessage";
            label.Text = text;
            label.AutoSize = true;
            label.MaximumSize = new Size(400, 0);
            panel.Controls.Add(label);
            FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
            buttonPanel.AutoSize = true;
            panel.Controls.Add(buttonPanel);
            if (buttons == MessageBoxButtons.YesNo)
            {
                AddButton(buttonPanel, "&Có", DialogResult.Yes);
                CancelButton = AddButton(buttonPanel, "&Không", DialogResult.No);
            }
            else
                CancelButton = AddButton(buttonPanel, "&Đồng ý", DialogResult.OK);
            Controls.Add(panel);
        }

        private Button AddButton(Control panel, string text, DialogResult result)
        {
            Button button = new Button();
            button.Text = text;
            button.DialogResult = result;
            panel.Controls.Add(button);
            if (AcceptButton == null) AcceptButton = button;
            return button;
        }

        public static DialogResult Show(string text)
        {
            return Show(text, "", MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (ExMessageBox box = new ExMessageBox(text, caption, buttons))
            {
                return box.ShowDialog(Form.ActiveForm);
            }
        }
    }
}
