using System.Drawing;
using System.Windows.Forms;

namespace openvpnlb {
    public class ModernExitDialog : Form {
        private ModernExitDialog() {
            Color background = Color.FromArgb(22, 27, 34);
            Text = "退出确认";
            BackColor = background;
            ForeColor = Color.White;
            Font = new Font("微软雅黑", 9F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 130);

            Controls.Add(new Label {
                Text = "是否退出程序？选择“最小化”将隐藏到系统托盘继续运行。",
                Location = new Point(20, 18),
                Size = new Size(320, 44),
                BackColor = background
            });
            AddButton("退出", DialogResult.Yes, Color.FromArgb(220, 38, 38), Color.FromArgb(185, 28, 28), 20);
            AddButton("最小化", DialogResult.No, Color.FromArgb(34, 197, 94), Color.FromArgb(22, 163, 74), 130);
            CancelButton = AddButton("取消", DialogResult.Cancel, Color.FromArgb(71, 85, 105), Color.FromArgb(86, 101, 124), 240);
        }

        private ModernButton AddButton(string text, DialogResult result, Color backColor, Color hoverColor, int left) {
            ModernButton button = new ModernButton {
                Text = text,
                DialogResult = result,
                BackColor = backColor,
                ForeColor = Color.White,
                HoverColor = hoverColor,
                PressedColor = hoverColor,
                Radius = 7,
                Location = new Point(left, 78),
                Size = new Size(100, 34)
            };
            Controls.Add(button);
            return button;
        }

        public static DialogResult ShowExitPrompt(IWin32Window owner) {
            using (ModernExitDialog dialog = new ModernExitDialog()) {
                return dialog.ShowDialog(owner);
            }
        }
    }
}
