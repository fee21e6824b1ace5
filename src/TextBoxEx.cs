/*
 * Text box that shows faded hint text while empty. After the normal paint it overdraws its area
 * with the placeholder, and setting Placeholder invalidates the box so the hint updates at once.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NicoNicoCommentGetNGCount
{
    public class TextBoxEx : TextBox
    {
        private string _placeholder = string.Empty;

        public string Placeholder
        {
            get { return _placeholder; }
            set
            {
                _placeholder = value;
                Invalidate();
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // 0xF is WM_PAINT. The hint is drawn only when the box is enabled, editable, unfocused
            // and empty, and a placeholder is set.
            if (m.Msg == 0xF)
                if (Enabled && !ReadOnly && !Focused && _placeholder != null && _placeholder.Length > 0 && TextLength == 0)
                    using (var graphics = CreateGraphics())
                    {
                        using (var back = new SolidBrush(BackColor)) graphics.FillRectangle(back, ClientRectangle);
                        // Halves each channel of both colours and adds the halves: black text on
                        // white gives 127,127,127.
                        var c = Color.FromArgb((ForeColor.A >> 1) + (BackColor.A >> 1), (ForeColor.R >> 1) + (BackColor.R >> 1),
                                                (ForeColor.G >> 1) + (BackColor.G >> 1), (ForeColor.B >> 1) + (BackColor.B >> 1));
                        using (var brush = new SolidBrush(c)) graphics.DrawString(_placeholder, Font, brush, 1, 1);
                    }
        }
    }
}
