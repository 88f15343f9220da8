/*
 * Restricts a TextBox to digit entry by swallowing non-digit key presses and passing a paste
 * message on only when the clipboard text parses as a 64-bit integer.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Extended TextBox control that only allows numerical input.
	/// </summary>
	public class TextBoxNumericEx : System.Windows.Forms.TextBox
	{
		private const int WM_CUT = 0x0300;
		private const int WM_COPY = 0x0301;
		private const int WM_PASTE = 0x0302;

		private System.ComponentModel.IContainer components;

		public TextBoxNumericEx()
			: base()
		{
			InitializeComponent();
		}

		public TextBoxNumericEx(System.ComponentModel.IContainer container)
			: base()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
		}

		protected override void WndProc(ref Message m)
		{
			// The base control only gets the paste if Convert.ToInt64 accepts the clipboard text;
			// otherwise the exception is swallowed and the message is dropped, so "-42" pastes but
			// "", "12.5" or "abc" do not.
			if (m.Msg == WM_PASTE)
				try
				{
					Convert.ToInt64(Clipboard.GetText());
					base.WndProc(ref m);
				}
				catch (Exception)
				{
				}
			else
				base.WndProc(ref m);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Characters outside '0'..'9' are marked handled, except backspace (8) and the Ctrl+V,
			// Ctrl+C and Ctrl+X codes (22, 3, 24), so these are not blocked here.
			if ((Convert.ToInt16(e.KeyChar) < 48) || (Convert.ToInt16(e.KeyChar) > 57))
				if ((Convert.ToInt16(e.KeyChar) != 8) &&
					(Convert.ToInt16(e.KeyChar) != 22) &&
					(Convert.ToInt16(e.KeyChar) != 3) &&
					(Convert.ToInt16(e.KeyChar) != 24))
					e.Handled = true;
			base.OnKeyPress(e);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion
	}
}
