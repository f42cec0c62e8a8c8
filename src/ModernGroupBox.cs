using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace openvpnlb {
    public class ModernGroupBox : GroupBox {
        public ModernGroupBox() {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Color BorderColor { get; set; }
        public Color HeaderColor { get; set; }

        protected override void OnPaint(PaintEventArgs e) {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.Clear(Parent != null ? Parent.BackColor : BackColor);
            Size textSize = TextRenderer.MeasureText(Text, Font);
            Rectangle frame = new Rectangle(0, textSize.Height / 2, Width - 1, Height - 1 - textSize.Height / 2);
            using (GraphicsPath path = ModernButton.CreateRoundedPath(frame, 8))
            using (SolidBrush brush = new SolidBrush(BackColor))
            using (Pen pen = new Pen(BorderColor.IsEmpty ? ForeColor : BorderColor)) {
                e.Graphics.FillPath(brush, path);
                e.Graphics.DrawPath(pen, path);
            }
            Rectangle header = new Rectangle(10, 0, textSize.Width + 4, textSize.Height);
            using (SolidBrush brush = new SolidBrush(BackColor)) {
                e.Graphics.FillRectangle(brush, header);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, header, HeaderColor.IsEmpty ? ForeColor : HeaderColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
