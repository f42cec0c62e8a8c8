using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace openvpnlb {
    public class ModernRadioButton : RadioButton {
        public ModernRadioButton() {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Color AccentColor { get; set; }
        public Color BorderColor { get; set; }
        public Color DisabledForeColor { get; set; }

        protected override void OnPaint(PaintEventArgs e) {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.Clear(BackColor);
            int size = 14;
            Rectangle circle = new Rectangle(1, (Height - size) / 2, size, size);
            using (Pen pen = new Pen(Checked ? AccentColor : BorderColor, 1.5f)) {
                e.Graphics.DrawEllipse(pen, circle);
            }
            if (Checked) {
                using (SolidBrush brush = new SolidBrush(AccentColor)) {
                    e.Graphics.FillEllipse(brush, Rectangle.Inflate(circle, -4, -4));
                }
            }
            Rectangle textBounds = new Rectangle(circle.Right + 5, 0, Width - circle.Right - 5, Height);
            Color textColor = Enabled ? ForeColor : (DisabledForeColor.IsEmpty ? SystemColors.GrayText : DisabledForeColor);
            TextRenderer.DrawText(e.Graphics, Text, Font, textBounds, textColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }
}
