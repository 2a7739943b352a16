/*
 * A fixed-size dialog with the message label above an OK button centred in its 424-pixel width;
 * setting Owner ties it to the calling form, which then lists it in OwnedForms.
 */
using System;
using System.Windows.Forms;

namespace BaduggiAIProj.Manager
{
	/// <summary>
	/// Shows one message with an OK button that closes it.
	/// </summary>
	public class MessagePopup : Form
	{
		private System.Windows.Forms.Label MessageLabel;
		private System.Windows.Forms.Button OkButton;

		public MessagePopup(Form owner, string message)
		{
			InitializeComponent();
			this.Owner = owner;
			MessageLabel.Text = message;
		}

		private void InitializeComponent()
		{
			this.MessageLabel = new System.Windows.Forms.Label();
			this.OkButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// MessageLabel
			// 
			this.MessageLabel.Location = new System.Drawing.Point(12, 12);
			this.MessageLabel.Name = "MessageLabel";
			this.MessageLabel.Size = new System.Drawing.Size(400, 90);
			this.MessageLabel.TabIndex = 0;
			// 
			// OkButton
			// 
			this.OkButton.Location = new System.Drawing.Point(162, 110);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(100, 30);
			this.OkButton.TabIndex = 1;
			this.OkButton.Text = "OK";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// MessagePopup
			// 
			this.ClientSize = new System.Drawing.Size(424, 152);
			this.Controls.Add(this.MessageLabel);
			this.Controls.Add(this.OkButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "MessagePopup";
			this.Text = "Message";
			this.ResumeLayout(false);
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
