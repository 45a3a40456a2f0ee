using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// A combo box that drops down an arbitrary control, DropDownControl, instead of its item
    /// list. The items and the typed text stay usable as in any combo box (auto-complete, Text,
    /// SelectedItem); only the drop-down is replaced. Opening raises DropDown before the control
    /// is shown, so a handler may create or reset the control; closing raises DropDownClosed.
    /// Without a DropDownControl the combo box drops its own list.
    /// </summary>
    public class CustomComboBox : ComboBox
    {
        /// <summary>
        /// How the drop-down is sized: as wide as the combo box with DropSize's height, as the
        /// control's ControlSize, or as DropSize.
        /// </summary>
        public enum SizeMode
        {
            UseComboSize,
            UseControlSize,
            UseDropDownSize
        }

        ToolStripDropDown dropDown;
        ToolStripControlHost host;
        Control dropDownControl;
        Size dropSize = new Size(121, 106);
        Size controlSize = new Size(1, 1);

        public CustomComboBox()
        {
            dropDown = new ToolStripDropDown { AutoSize = false, Padding = Padding.Empty, DropShadowEnabled = false };
            dropDown.Closed += (sender, e) =>
            {
                // Mono's drop-down keeps the keyboard after Close (only a click elsewhere hands it
                // back): keys would go to the closed drop-down, and once disposed, crash the loop.
                typeof(ToolStrip).GetProperty("KeyboardActive", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(dropDown, false);
                OnDropDownClosed(EventArgs.Empty);
            };
        }

        /// <summary>
        /// The drop-down has no sizing grip; the callers set this to false, and a new size comes
        /// through DropSize.
        /// </summary>
        public bool AllowResizeDropDown { get; set; }

        public SizeMode DropDownSizeMode { get; set; } = SizeMode.UseDropDownSize;

        public Control DropDownControl
        {
            get { return dropDownControl; }
            set
            {
                if (dropDownControl == value)
                    return;
                dropDown.Items.Clear();
                host = null;
                dropDownControl = value;
                if (value != null)
                {
                    value.Size = controlSize.Width > 1 && controlSize.Height > 1 ? controlSize : value.Size;
                    controlSize = value.Size;
                    host = new ToolStripControlHost(value) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty };
                    dropDown.Items.Add(host);
                }
            }
        }

        /// <summary>
        /// The size of the drop-down control when DropDownSizeMode is UseControlSize.
        /// </summary>
        public Size ControlSize
        {
            get { return controlSize; }
            set
            {
                controlSize = value;
                if (dropDownControl != null)
                    dropDownControl.Size = value;
            }
        }

        /// <summary>
        /// The size of the drop-down when DropDownSizeMode is UseDropDownSize; its width is also
        /// the combo box's DropDownWidth.
        /// </summary>
        public Size DropSize
        {
            get { return dropSize; }
            set
            {
                dropSize = value;
                if (value.Width > 0)
                    DropDownWidth = value.Width;
            }
        }

        public void ShowDropDown()
        {
            if (dropDownControl == null)
            {
                DroppedDown = true;
                return;
            }
            OnDropDown(EventArgs.Empty);
            // A DropDown handler may have set or replaced the control.
            if (host == null || IsDisposed)
                return;
            Size size = DropDownSizeMode == SizeMode.UseControlSize ? controlSize : DropDownSizeMode == SizeMode.UseComboSize ? new Size(Width, dropSize.Height) : dropSize;
            host.Size = size;
            dropDownControl.Size = size;
            dropDown.Size = size;
            dropDown.Show(this, new Point(0, Height));
            dropDownControl.Focus();
        }

        public void HideDropDown()
        {
            if (dropDownControl == null)
                DroppedDown = false;
            else if (dropDown.Visible)
                dropDown.Close(ToolStripDropDownCloseReason.CloseCalled);
        }

        /// <summary>
        /// A press on the drop-down button (anywhere on a drop-down list) opens the control
        /// instead of the item list; the base call, which would drop the list, is skipped.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (dropDownControl != null && e.Button == MouseButtons.Left && (DropDownStyle == ComboBoxStyle.DropDownList || e.X >= Width - SystemInformation.VerticalScrollBarWidth - 4))
            {
                if (dropDown.Visible)
                    HideDropDown();
                else
                    ShowDropDown();
                return;
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// F4 and Alt+Down open the control as they would open the list.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (dropDownControl != null && (e.KeyCode == Keys.F4 || e.Alt && e.KeyCode == Keys.Down))
            {
                e.Handled = true;
                ShowDropDown();
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                dropDown.Dispose();
            base.Dispose(disposing);
        }
    }
}
