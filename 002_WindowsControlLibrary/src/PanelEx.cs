using System.Windows.Forms;

namespace WindowsControlLibrary
{
    /// <summary>
    /// The drop-down panel of DatePickerEx that holds the calendar and the null-date checkbox.
    /// Unlike a plain Panel it can take focus, so OpenControl can move the focus onto it.
    /// </summary>
    public class PanelEx : Panel
    {
        public PanelEx()
        {
            this.SetStyle(ControlStyles.Selectable, true);
        }
    }
}
