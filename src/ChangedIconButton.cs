/*
 * A button that shows one of three background images. It shows the selected icon while BackColor
 * equals CommonProperties.btnBGColorSelect, and otherwise the enabled or disabled icon that
 * matches Enabled. The image is chosen only when BtnEnabled or BackColor is set, never when an
 * icon property is assigned.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace calrivex.OpenSTAGE.Common
{
    public class ChangedIconButton : Button
    {
        private Image _enabledIcon;
        private Image _disabledIcon;
        private Image _selectedIcon;
        private IContainer components;

        public ChangedIconButton()
        {
            InitializeComponent();
            // ボタンを押下しても、フォーカスが移らないようにする
            this.SetStyle(ControlStyles.Selectable, false);
        }
        /// <summary>
        /// EnabledIcon
        /// </summary>
        public Image EnabledIcon
        {
            get
            {
                return this._enabledIcon;
            }
            set
            {
                // Assigning this icon also enables the button, and assigning DisabledIcon disables
                // it. Whichever icon is assigned last therefore decides Enabled, while
                // BackgroundImage is left as it was.
                this._enabledIcon = value;
                this.Enabled = true;
            }
        }
        /// <summary>
        /// DisabledIcon
        /// </summary>
        public Image DisabledIcon
        {
            get
            {
                return this._disabledIcon;
            }
            set
            {
                this._disabledIcon = value;
                this.Enabled = false;
            }
        }
        /// <summary>
        /// SelectedIcon
        /// </summary>
        public Image SelectedIcon
        {
            get
            {
                return this._selectedIcon;
            }
            set
            {
                this._selectedIcon = value;
            }
        }
        /// <summary>
        /// BtnEnabled
        /// </summary>
        public bool BtnEnabled
        {
            set
            {
                this.Enabled = value;
                // Enabled is read back after it is set, and the matching icon is shown.
                this.BackgroundImage = this.Enabled ? this._enabledIcon : this._disabledIcon;
            }
        }
        /// <summary>
        /// BackColor
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                // Only this exact color shows the selected icon. Any other color falls back to the
                // enabled or disabled icon.
                if (base.BackColor == CommonProperties.btnBGColorSelect)
                {
                    this.BackgroundImage = this._selectedIcon;
                }
                else
                {
                    this.BackgroundImage = this.Enabled ? _enabledIcon : _disabledIcon;
                }
            }
        }

        /// <summary>
        /// Only the component container is disposed here; the three icon images are not.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
