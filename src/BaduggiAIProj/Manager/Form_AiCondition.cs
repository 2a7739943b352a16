/*
 * A small editor for the AI condition file: the constructor loads the file into a scrolling text
 * box, and the Save click parses the text and hands the result to ServerConfig.SaveData before
 * closing.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace BaduggiAIProj.Manager
{
	/// <summary>
	/// Edits Resources/AiCondition.json; Save writes only text that is JSON.
	/// </summary>
	public class Form_AiCondition : Form
	{
		private System.Windows.Forms.TextBox ConditionText;
		private System.Windows.Forms.Button SaveButton;

		public Form_AiCondition()
		{
			InitializeComponent();
			ConditionText.Text = File.ReadAllText("./Resources/AiCondition.json");
		}

		private void InitializeComponent()
		{
			this.ConditionText = new System.Windows.Forms.TextBox();
			this.SaveButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ConditionText
			// 
			this.ConditionText.Location = new System.Drawing.Point(12, 12);
			this.ConditionText.Multiline = true;
			this.ConditionText.Name = "ConditionText";
			this.ConditionText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.ConditionText.Size = new System.Drawing.Size(600, 500);
			this.ConditionText.TabIndex = 0;
			// 
			// SaveButton
			// 
			this.SaveButton.Location = new System.Drawing.Point(12, 520);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(600, 35);
			this.SaveButton.TabIndex = 1;
			this.SaveButton.Text = "Save";
			this.SaveButton.UseVisualStyleBackColor = true;
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// Form_AiCondition
			// 
			this.ClientSize = new System.Drawing.Size(624, 567);
			this.Controls.Add(this.ConditionText);
			this.Controls.Add(this.SaveButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "Form_AiCondition";
			this.Text = "AI Condition";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void SaveButton_Click(object sender, EventArgs e)
		{
			JSONObject node;
			try
			{
				node = new JSONObject(ConditionText.Text);
			}
			catch (Newtonsoft.Json.JsonException ex)
			{
				// The popup is owned by this form, so it is listed in OwnedForms; returning here
				// leaves the file untouched and keeps the editor open.
				new MessagePopup(this, "JSON 형식이 아닙니다.\n" + ex.Message).Show();
				return;
			}
			ServerConfig.SaveData(node);
			this.Close();
		}
	}
}
