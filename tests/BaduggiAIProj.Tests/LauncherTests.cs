/*
 * xUnit tests of the launcher and configuration: they build Form1 or Form_AiCondition, show it,
 * press its buttons with PerformClick and check the labels, fields, owned popups and ServerConfig
 * values that follow. A new instance per test means StandIn.Start runs before each one, and the
 * profile test starts and stops one row through StandIn.
 */
using BaduggiAIProj.Controller;
using BaduggiAIProj.Manager;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApp1;
using Xunit;

namespace BaduggiAIProj.Tests
{
    public class LauncherTests
    {
        public LauncherTests()
        {
            StandIn.Start();
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too, throws unless exactly one control has the name, then
            // casts to T.
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void ServerButtonsRefuseEmptyRowsAndOverlappingStarts()
        {
            // Cleared first so the null check below shows the refused start made no
            // PlayerControll.
            Program.playerControll = null;
            Form1 launcher = new Form1();
            launcher.Show();
            Find<Button>(launcher, "LocalButton").PerformClick();
            Assert.Equal("봇 정보에 값이 없습니다. 값을 넣어주세요.", Find<Label>(launcher, "LogLabel").Text);

            // Bot10 with first 1 and count 10 covers btest001 to btest010, and Bot100 with first 5
            // covers btest005, inside that range; the start must then show one popup, make no
            // PlayerControll and leave the launcher enabled.
            launcher.Bot10_Input.Text = "1";
            launcher.Bot10_Count.Text = "10";
            launcher.Bot100_Input.Text = "5";
            launcher.Bot100_Count.Text = "1";
            Find<Button>(launcher, "DevButton").PerformClick();
            Assert.Single(launcher.OwnedForms.OfType<MessagePopup>());
            Assert.Null(Program.playerControll);
            Assert.True(launcher.Enabled);
            launcher.Close();
        }

        [Fact]
        public void PresetFillsEveryRow()
        {
            Form1 launcher = new Form1();
            launcher.Show();
            Find<Button>(launcher, "Preset30Btn").PerformClick();
            // Each row gets 30 bots from its own first number, e.g. 501 for Bot3000 and 601 for
            // Bot5000, and the text boxes show the same values.
            Assert.Equal(new[] { 501, 30 }, launcher.m_BotSetting[3000]);
            Assert.Equal(new[] { 601, 30 }, launcher.m_BotSetting[5000]);
            Assert.Equal("101", launcher.Bot100_Input.Text);
            Assert.Equal("30", launcher.Bot5000_Count.Text);
            launcher.Close();
        }

        [Fact]
        public void ServerConfigReadsEachServersUrl()
        {
            Assert.Equal("ws://localhost:3000/socket.io/?EIO=3&transport=websocket", ServerConfig.GetURL(ServerConfig.ServerType.eLocal));
            Assert.Contains(":3001/", ServerConfig.GetURL(ServerConfig.ServerType.eDev));
            // The static server type is swapped to read URL for stage, then put back for later
            // tests.
            ServerConfig.ServerType before = ServerConfig.m_ServerType;
            ServerConfig.m_ServerType = ServerConfig.ServerType.eStage;
            Assert.Contains(":3002/", ServerConfig.URL);
            ServerConfig.m_ServerType = before;
        }

        [Fact]
        public void AiConditionEditorSavesOnlyJson()
        {
            // Read first so a refused save can be checked as leaving the file unchanged.
            string before = File.ReadAllText("Resources/AiCondition.json");
            Form_AiCondition editor = new Form_AiCondition();
            editor.Show();
            TextBox text = Find<TextBox>(editor, "ConditionText");
            Assert.Equal(before, text.Text);

            text.Text = "{ not json";
            Find<Button>(editor, "SaveButton").PerformClick();
            Assert.Single(editor.OwnedForms.OfType<MessagePopup>());
            Assert.Equal(before, File.ReadAllText("Resources/AiCondition.json"));

            JObject changed = JObject.Parse(before);
            // A valid edit sets one nested value to 7, and after Save ServerConfig.AiToGetField
            // must read 7 back.
            changed["Join Room"]["FAIL_JOIN_ROOM To RejoinTimer"] = 7;
            text.Text = changed.ToString();
            Find<Button>(editor, "SaveButton").PerformClick();
            Assert.Equal(7, (int)ServerConfig.AiToGetField("Join Room", "FAIL_JOIN_ROOM To RejoinTimer").n);
        }

        [Fact]
        public void BotLogsInAndGetsItsProfile()
        {
            StandIn.Config(0, 0, 0, 0);
            StandIn.StartBots(new Dictionary<int, int[]> { [10] = new[] { 1, 1 } });
            // btest001 comes from the row with first number 1 and count 1.
            userObject user = PlayerControll.m_SocketList["btest001"].m_UserObject;
            Assert.Equal("btest001", user.mem_str_user_id);
            Assert.True(user.mem_n_id > 0);
            Assert.True(user.mem_n_money > 0);
            StandIn.StopBots();
        }
    }
}
