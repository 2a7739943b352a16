/*
 * Collects a start number and a count for each of seven bot channels, checks them, and opens the
 * run window against a chosen server. The constructor fills the three server address labels and
 * creates m_BotSetting. Each text box's TextChanged goes through Input_TextChange, which reads the
 * channel and column from the control's Name and calls SetData to store the value. The preset
 * buttons fill the dictionary and the boxes together. A server button sets
 * ServerConfig.m_ServerType and then calls ServerWaitLogin, which validates the rows before
 * passing m_BotSetting to PlayerControll and RunningAIProgram.
 */
using BaduggiAIProj.Controller;
using BaduggiAIProj.Manager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WindowsFormsApp1
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Keyed by the channel number in the control names (10, 100, 300, 500, 1000, 3000, 5000);
		/// value[0] holds the start number and value[1] holds the count.
		/// </summary>
		public Dictionary<int, int[]> m_BotSetting;
		public Form1()
		{
			// Must run first, because it creates the labels that SetLabelData writes to.
			InitializeComponent();
			SetLabelData();
			InitBot();
		}
		public void SetLabelData()
		{
			LocalAddressLabel.Text = ServerConfig.GetURL(ServerConfig.ServerType.eLocal);
			DevAddressLabel.Text = ServerConfig.GetURL(ServerConfig.ServerType.eDev);
			StagingAddressLabel.Text = ServerConfig.GetURL(ServerConfig.ServerType.eStage);
			// An empty or null URL from ServerConfig is shown as "NULL" instead of a blank label.
			if (string.IsNullOrEmpty(LocalAddressLabel.Text)) LocalAddressLabel.Text = "NULL";
			if (string.IsNullOrEmpty(DevAddressLabel.Text)) DevAddressLabel.Text = "NULL";
			if (string.IsNullOrEmpty(StagingAddressLabel.Text)) StagingAddressLabel.Text = "NULL";
		}
		public void InitBot()
		{
			m_BotSetting = new Dictionary<int, int[]>();
			m_BotSetting.Add(10, new int[2]);
			m_BotSetting.Add(100, new int[2]);
			m_BotSetting.Add(300, new int[2]);
			m_BotSetting.Add(500, new int[2]);
			m_BotSetting.Add(1000, new int[2]);
			m_BotSetting.Add(3000, new int[2]);
			m_BotSetting.Add(5000, new int[2]);
		}
		/// <summary>
		/// An empty box stores 0. When int.Parse throws, for example on digits beyond int range
		/// (MaxLength allows 5000 characters), the catch shows a popup and leaves the earlier value
		/// in the dictionary.
		/// </summary>
		public void SetData(int key, int index, object sender)
		{
			try
			{
				if (!(sender is TextBox)) throw new Exception();
				string str = (sender as TextBox).Text;
				if (string.IsNullOrEmpty(str))
				{
					m_BotSetting[key][index] = 0;
					return;
				}
				else
					m_BotSetting[key][index] = int.Parse(str);
			}
			catch
			{
				string msg = $"Bot{key}의 값이 잘못되었습니다. \n값:{sender}";
				MessagePopup popup = new MessagePopup(this, msg);
				popup.Show();
			}
		}
		private void Input_TextChange(object sender, EventArgs e)
		{
			// For example, "Bot300_Count" splits into "Bot300" and "Count", giving key 300 and
			// index 1. This only works while each control Name matches a dictionary key.
			string strName = (sender as TextBox).Name;
			int key = 0, index = 0;
			string[] names = strName.Split('_');
			key = int.Parse(names[0].Replace("Bot", string.Empty));
			index = strName.Contains("Input") ? 0 : 1;
			SetData(key, index, sender);
		}

		private void Bot_Input_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Setting Handled to true drops the typed character before it reaches the box.
			if (BaduggiAIProj.ConsoleKeyInput.OnlyInput_ToInt(e) == false)
			{
				e.Handled = true;
				return;
			}
		}

		private void LocalButton_Click(object sender, EventArgs e)
		{
			// The server type is set before ServerWaitLogin, so it is in place when the run
			// starts.
			ServerConfig.m_ServerType = ServerConfig.ServerType.eLocal;
			ServerWaitLogin();
		}

		private void DevButton_Click(object sender, EventArgs e)
		{
			ServerConfig.m_ServerType = ServerConfig.ServerType.eDev;
			ServerWaitLogin();
		}

		private void StagingButton_Click(object sender, EventArgs e)
		{
			ServerConfig.m_ServerType = ServerConfig.ServerType.eStage;
			ServerWaitLogin();
		}
		private void ServerWaitLogin()
		{
			// At least one row must have both a positive start and a positive count; otherwise the
			// message goes to LogLabel and nothing starts.
			bool botCheckOk = false;
			foreach(KeyValuePair<int, int[]> each in m_BotSetting)
			{
				if(each.Value[0] > 0 && each.Value[1] > 0)
				{
					botCheckOk = true;
					break;
				}
			}
			if(!botCheckOk)
			{
				LogLabel.Text = "봇 정보에 값이 없습니다. 값을 넣어주세요.";
				return;
			}
			long prevBotUserNo = 0;
			foreach (KeyValuePair<int, int[]> each in m_BotSetting)
			{
				// Channels are walked in the order InitBot added them, and each start may not fall
				// below the previous start plus count. Example: Bot10 start 1, count 10 gives 11,
				// so Bot100 needs a start of at least 11. A start of 0 skips the check, and the limit
				// never falls, so an empty row keeps the one before it.
				if (each.Value[0] != 0 && prevBotUserNo != 0 && each.Value[0] < prevBotUserNo)
				{
					string message = $"시작값이 잘못되었습니다.\n Start Number는 이전 Start Numer+Count 를 모두 더한 값보다 커야 합니다.\n'Bot{each.Key}'의 이전값을 확인해주세요";
					MessagePopup popup = new MessagePopup(this, message);
					popup.Show();
					
					return;
				}
				prevBotUserNo = Math.Max(prevBotUserNo, each.Value[0] + each.Value[1]);
			}
			
			// Disables this form for the run; the form itself is passed to RunningAIProgram.
			this.Enabled = false;
			BaduggiAIProj.Program.playerControll = new PlayerControll(m_BotSetting);
			RunningAIProgram running = new RunningAIProgram(m_BotSetting, this);
			running.Show(); 
		}

		private void ServerURL_Button_Click(object sender, EventArgs e)
		{
			
		}

		private void AI_Condition_Button_Click(object sender, EventArgs e)
		{
			Form_AiCondition aiCondition = new Form_AiCondition();
			aiCondition.ShowDialog();
		}

		private void PresetButtonClick(object sender, EventArgs e)
		{
			int count = 0;
			Button btn = sender as Button;
			// Finds which preset button was clicked, mapping Preset10Btn to 10 and so on up to
			// Preset100Btn at 100. Any other sender returns without changing anything.
			if (btn.GetHashCode() == Preset10Btn.GetHashCode())
			{
				count = 10;
			}
			else if (btn.GetHashCode() == Preset20Btn.GetHashCode())
			{
				count = 20;
			}
			else if (btn.GetHashCode() == Preset30Btn.GetHashCode())
			{
				count = 30;
			}
			else if (btn.GetHashCode() == Preset40Btn.GetHashCode())
			{
				count = 40;
			}
			else if (btn.GetHashCode() == Preset50Btn.GetHashCode())
			{
				count = 50;
			}
			else if (btn.GetHashCode() == Preset60Btn.GetHashCode())
			{
				count = 60;
			}
			else if (btn.GetHashCode() == Preset70Btn.GetHashCode())
			{
				count = 70;
			}
			else if (btn.GetHashCode() == Preset80Btn.GetHashCode())
			{
				count = 80;
			}
			else if (btn.GetHashCode() == Preset90Btn.GetHashCode())
			{
				count = 90;
			}
			else if (btn.GetHashCode() == Preset100Btn.GetHashCode())
			{
				count = 100;
			}
			else
			{
				return;
			}

			// Starts are spaced 100 apart, so a count of up to 100 still passes ServerWaitLogin's
			// ordering check. For example, 1 + 100 = 101 reaches but does not exceed Bot100's
			// start of 101.
			m_BotSetting[10][0] = 1;
			m_BotSetting[10][1] = count;

			m_BotSetting[100][0] = 101;
			m_BotSetting[100][1] = count;

			m_BotSetting[300][0] = 201;
			m_BotSetting[300][1] = count;

			m_BotSetting[500][0] = 301;
			m_BotSetting[500][1] = count;

			m_BotSetting[1000][0] = 401;
			m_BotSetting[1000][1] = count;

			m_BotSetting[3000][0] = 501;
			m_BotSetting[3000][1] = count;

			m_BotSetting[5000][0] = 601;
			m_BotSetting[5000][1] = count;


			// Assigning Text raises TextChanged, so SetData stores these same values in the
			// dictionary a second time.
			Bot10_Input.Text = "1";
			Bot100_Input.Text = "101";
			Bot300_Input.Text = "201";
			Bot500_Input.Text = "301";
			Bot1000_Input.Text = "401";
			Bot3000_Input.Text = "501";
			Bot5000_Input.Text = "601";

			Bot10_Count.Text = Bot100_Count.Text = Bot300_Count.Text = Bot500_Count.Text = Bot1000_Count.Text = Bot3000_Count.Text = Bot5000_Count.Text = Convert.ToString(count);
		}
	}
}
