using System;
using System.Windows.Forms;

namespace machineUI
{
    class ExtendedPanel : Panel
    {
        /// <summary>
        /// Percentage from 0 to 100, starting at 50; the Opacity setter keeps it in that range.
        /// </summary>
        private int opacity = 50;
        const int WS_EX_TRANSPARENT = 0x00000020;

        public ExtendedPanel()
        {
            // With Opaque set, the control does not paint its own background.
            this.SetStyle(ControlStyles.Opaque, true);
        }
        public int Opacity
        {
            get
            {
                return this.opacity;
            }
            set
            {
                // Both ends are allowed, so 0 and 100 are stored, while 101 throws and leaves the
                // old value in place.
                if (value < 0 || value > 100)
                {
                    throw new ArgumentException("between 0-100");
                }
                this.opacity = value;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds the transparent extended window style to the window this panel creates.
                cp.ExStyle |= WS_EX_TRANSPARENT;
                return cp;
            }
        }
    }
}
