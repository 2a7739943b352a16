/*
 * A status window tied to the launcher form: it lists one line per bot row with a positive count,
 * sets the shared PlayerControll.g_AllStop flag on Stop, and re-enables the launcher once closed.
 */
using BaduggiAIProj.Controller;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WindowsFormsApp1;

namespace BaduggiAIProj.Manager
{
	/// <summary>
	/// Lists the running bots by launcher row; Stop asks every bot to stop, and closing the window
	/// gives the launcher back.
	/// </summary>
	public class RunningAIProgram : Form
	{
		private System.Windows.Forms.ListBox BotList;
		private System.Windows.Forms.Button StopButton;
		private Form1 m_Launcher;

		public RunningAIProgram(Dictionary<int, int[]> botSetting, Form1 launcher)
		{
			InitializeComponent();
			m_Launcher = launcher;
			foreach (var row in botSetting)
			{
				// Each row value is first number and count; e.g. {11, 3} lists btest011 ~
				// btest013, and a row with count 0 gets no line.
				if (row.Value[1] > 0)
					BotList.Items.Add($"Bot{row.Key} : btest{row.Value[0]:D3} ~ btest{row.Value[0] + row.Value[1] - 1:D3}");
			}
		}

		private void InitializeComponent()
		{
			this.BotList = new System.Windows.Forms.ListBox();
			this.StopButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// BotList
			// 
			this.BotList.Location = new System.Drawing.Point(12, 12);
			this.BotList.Name = "BotList";
			this.BotList.Size = new System.Drawing.Size(360, 160);
			this.BotList.TabIndex = 0;
			// 
			// StopButton
			// 
			this.StopButton.Location = new System.Drawing.Point(12, 180);
			this.StopButton.Name = "StopButton";
			this.StopButton.Size = new System.Drawing.Size(360, 35);
			this.StopButton.TabIndex = 1;
			this.StopButton.Text = "Stop";
			this.StopButton.UseVisualStyleBackColor = true;
			this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
			// 
			// RunningAIProgram
			// 
			this.ClientSize = new System.Drawing.Size(384, 227);
			this.Controls.Add(this.BotList);
			this.Controls.Add(this.StopButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "RunningAIProgram";
			this.Text = "Running AI";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RunningAIProgram_FormClosed);
			this.ResumeLayout(false);
		}

		private void StopButton_Click(object sender, EventArgs e)
		{
			PlayerControll.g_AllStop = true;
		}

		private void RunningAIProgram_FormClosed(object sender, FormClosedEventArgs e)
		{
			m_Launcher.Enabled = true;
		}
	}
}
