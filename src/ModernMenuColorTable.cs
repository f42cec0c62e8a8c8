using System.Drawing;
using System.Windows.Forms;

namespace openvpnlb {
    public class ModernMenuColorTable : ProfessionalColorTable {
        private readonly Color back;
        private readonly Color selected;

        public ModernMenuColorTable(Color back, Color selected) {
            this.back = back;
            this.selected = selected;
        }

        public override Color ToolStripDropDownBackground { get { return back; } }
        public override Color ImageMarginGradientBegin { get { return back; } }
        public override Color ImageMarginGradientMiddle { get { return back; } }
        public override Color ImageMarginGradientEnd { get { return back; } }
        public override Color MenuBorder { get { return selected; } }
        public override Color MenuItemBorder { get { return selected; } }
        public override Color MenuItemSelected { get { return selected; } }
        public override Color MenuItemSelectedGradientBegin { get { return selected; } }
        public override Color MenuItemSelectedGradientEnd { get { return selected; } }
        public override Color SeparatorDark { get { return selected; } }
    }
}
