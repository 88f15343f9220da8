/*
 * Shows a template checkbox and a locked checkbox and exposes their states as two boolean options,
 * with the unlocked option being the inverse of the locked box. Turning the template option on
 * also checks the locked box. While ReadOnly is true, each option's setter takes effect only on
 * its first call and ignores later calls, using one flag per checkbox to remember this.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
	public class UserRightsOptions : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private bool read_only = false;
		/// <summary>
		/// These flags record whether the template or locked box has already been set once in
		/// read-only mode.
		/// </summary>
		private bool set_template = false;
		private bool set_locked = false;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.CheckBox TemplateButton;
		private System.Windows.Forms.CheckBox LockedButton;

		public UserRightsOptions()
		{
			InitializeComponent();
		}

		public bool ReadOnly
		{
			get
			{
				return read_only;
			}
			set
			{
				read_only = value;
			}
		}
		
		public bool UnLockedOption
		{
			get
			{
				return !LockedButton.Checked;
			}
			set
			{
				if (read_only)
				{
					if (!set_locked)
					{
						LockedButton.Checked = !value;
						set_locked = true;
					}
				}
				else
					LockedButton.Checked = !value;
			
			}
		}
		public bool TemplateOption
		{
			get
			{
				return TemplateButton.Checked;
			}
			
			set
			{
				if (read_only)
				{
					if (!set_template)
					{
						TemplateButton.Checked = value;
						set_template = true;
						// Turning the template on also sets the locked box and its flag. After
						// that, a later UnLockedOption = true in read-only mode leaves the box
						// checked.
						if (value)
						{
							LockedButton.Checked = value;
							set_locked = true;
						}
					}
				}
				else
				{
					TemplateButton.Checked = value;
					if (value)
						LockedButton.Checked = value;
				}
			}
		}

		private void TemplateButton_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		#region Component Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserRightsOptions));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.TemplateButton = new System.Windows.Forms.CheckBox();
			this.LockedButton = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageList1.Images.SetKeyName(0, "template3.bmp");
			this.imageList1.Images.SetKeyName(1, "template2.bmp");
			this.imageList1.Images.SetKeyName(2, "lock3.bmp");
			this.imageList1.Images.SetKeyName(3, "lock2.bmp");
			// 
			// TemplateButton
			// 
			resources.ApplyResources(this.TemplateButton, "TemplateButton");
			this.TemplateButton.ImageList = this.imageList1;
			this.TemplateButton.Name = "TemplateButton";
			this.TemplateButton.UseVisualStyleBackColor = true;
			this.TemplateButton.CheckedChanged += new System.EventHandler(this.TemplateButton_CheckedChanged);
			// 
			// LockedButton
			// 
			resources.ApplyResources(this.LockedButton, "LockedButton");
			this.LockedButton.ImageList = this.imageList1;
			this.LockedButton.Name = "LockedButton";
			this.LockedButton.UseVisualStyleBackColor = true;
			// 
			// UserRightsOptions
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.LockedButton);
			this.Controls.Add(this.TemplateButton);
			this.Name = "UserRightsOptions";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		}
}
