namespace WindowsFormsApp1
{
	partial class Form1
	{
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		/// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form 디자이너에서 생성한 코드

		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.Bot10_Input = new System.Windows.Forms.TextBox();
			this.Bot100_Input = new System.Windows.Forms.TextBox();
			this.Bot300_Input = new System.Windows.Forms.TextBox();
			this.Bot500_Input = new System.Windows.Forms.TextBox();
			this.Bot1000_Input = new System.Windows.Forms.TextBox();
			this.Bot3000_Input = new System.Windows.Forms.TextBox();
			this.Bot5000_Input = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.Bot5000_Count = new System.Windows.Forms.TextBox();
			this.Bot3000_Count = new System.Windows.Forms.TextBox();
			this.Bot1000_Count = new System.Windows.Forms.TextBox();
			this.Bot500_Count = new System.Windows.Forms.TextBox();
			this.Bot300_Count = new System.Windows.Forms.TextBox();
			this.Bot100_Count = new System.Windows.Forms.TextBox();
			this.Bot10_Count = new System.Windows.Forms.TextBox();
			this.LocalButton = new System.Windows.Forms.Button();
			this.LocalAddressLabel = new System.Windows.Forms.Label();
			this.DevAddressLabel = new System.Windows.Forms.Label();
			this.DevButton = new System.Windows.Forms.Button();
			this.StagingAddressLabel = new System.Windows.Forms.Label();
			this.StagingButton = new System.Windows.Forms.Button();
			this.LogLabel = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.BotData = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.Preset100Btn = new System.Windows.Forms.Button();
			this.Preset90Btn = new System.Windows.Forms.Button();
			this.Preset80Btn = new System.Windows.Forms.Button();
			this.Preset70Btn = new System.Windows.Forms.Button();
			this.Preset60Btn = new System.Windows.Forms.Button();
			this.Preset50Btn = new System.Windows.Forms.Button();
			this.Preset40Btn = new System.Windows.Forms.Button();
			this.Preset30Btn = new System.Windows.Forms.Button();
			this.Preset20Btn = new System.Windows.Forms.Button();
			this.Preset10Btn = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.AI_Condition_Button = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.BotData.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("굴림", 14F);
			this.label1.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.label1.Location = new System.Drawing.Point(133, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(115, 19);
			this.label1.TabIndex = 0;
			this.label1.Text = "Start Number";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("굴림", 14F);
			this.label2.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.label2.Location = new System.Drawing.Point(30, 73);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 19);
			this.label2.TabIndex = 1;
			this.label2.Text = "Bot10";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("굴림", 14F);
			this.label3.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.label3.Location = new System.Drawing.Point(30, 118);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 19);
			this.label3.TabIndex = 2;
			this.label3.Text = "Bot100";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("굴림", 14F);
			this.label4.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.label4.Location = new System.Drawing.Point(30, 163);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(66, 19);
			this.label4.TabIndex = 3;
			this.label4.Text = "Bot300";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("굴림", 14F);
			this.label5.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.label5.Location = new System.Drawing.Point(30, 208);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(66, 19);
			this.label5.TabIndex = 4;
			this.label5.Text = "Bot500";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("굴림", 14F);
			this.label6.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.label6.Location = new System.Drawing.Point(30, 253);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(76, 19);
			this.label6.TabIndex = 5;
			this.label6.Text = "Bot1000";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("굴림", 14F);
			this.label7.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.label7.Location = new System.Drawing.Point(30, 298);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(76, 19);
			this.label7.TabIndex = 6;
			this.label7.Text = "Bot3000";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("굴림", 14F);
			this.label8.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.label8.Location = new System.Drawing.Point(30, 343);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(76, 19);
			this.label8.TabIndex = 7;
			this.label8.Text = "Bot5000";
			// 
			// Bot10_Input
			// 
			this.Bot10_Input.Font = new System.Drawing.Font("굴림", 14F);
			this.Bot10_Input.Location = new System.Drawing.Point(137, 70);
			this.Bot10_Input.MaxLength = 5000;
			this.Bot10_Input.Name = "Bot10_Input";
			this.Bot10_Input.Size = new System.Drawing.Size(100, 29);
			this.Bot10_Input.TabIndex = 8;
			this.Bot10_Input.TextChanged += new System.EventHandler(this.Input_TextChange);
			this.Bot10_Input.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Bot_Input_KeyPress);
			// 
			// Bot100_Input
			// 
			this.Bot100_Input.Font = new System.Drawing.Font("굴림", 14F);
			this.Bot100_Input.Location = new System.Drawing.Point(137, 115);
			this.Bot100_Input.MaxLength = 5000;
			this.Bot100_Input.Name = "Bot100_Input";
			this.Bot100_Input.Size = new System.Drawing.Size(100, 29);
			this.Bot100_Input.TabIndex = 9;
			this.Bot100_Input.TextChanged += new System.EventHandler(this.Input_TextChange);
			this.Bot100_Input.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Bot_Input_KeyPress);
			// 
			// Bot300_Input
			// 
			this.Bot300_Input.Font = new System.Drawing.Font("굴림", 14F);
			this.Bot300_Input.Location = new System.Drawing.Point(137, 160);
			this.Bot300_Input.MaxLength = 5000;
			this.Bot300_Input.Name = "Bot300_Input";
			this.Bot300_Input.Size = new System.Drawing.Size(100, 29);
			this.Bot300_Input.TabIndex = 10;
			this.Bot300_Input.TextChanged += new System.EventHandler(this.Input_TextChange);
			this.Bot300_Input.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Bot_Input_KeyPress);
			// 
			// Bot500_Input
			// 
			this.Bot500_Input.Font = new System.Drawing.Font("굴림", 14F);
			this.Bot500_Input.Location = new System.Drawing.Point(137, 205);
			this.Bot500_Input.MaxLength = 5000;
			this.Bot500_Input.Name = "Bot500_Input";
			this.Bot500_Input.Size = new System.Drawing.Size(100, 29);
			this.Bot500_Input.TabIndex = 11;
			this.Bot500_Input.TextChanged += new System.EventHandler(this.Input_TextChange);
			this.Bot500_Input.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Bot_Input_KeyPress);
			// 
			// Bot1000_Input
			// 
			this.Bot1000_Input.Font = new System.Drawing.Font("굴림", 14F);
			this.Bot1000_Input.Location = new System.Drawing.Point(137, 250);
			this.Bot1000_Input.MaxLength = 5000;
			this.Bot1000_Input.Name = "Bot1000_Input";
			this.Bot1000_Input.Size = new System.Drawing.Size(100, 29);
			this.Bot1000_Input.TabIndex = 12;
			this.Bot1000_Input.TextChanged += new System.EventHandler(this.Input_TextChange);
			this.Bot1000_Input.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Bot_Input_KeyPress);
			// 
			// Bot3000_Input
			// 
			this.Bot3000_Input.Font = new System.Drawing.Font("굴림", 14F);
			this.Bot3000_Input.Location = new System.Drawing.Point(137, 295);
			this.Bot3000_Input.MaxLength = 5000;
			this.Bot3000_Input.Name = "Bot3000_Input";
			this.Bot3000_Input.Size = new System.Drawing.Size(100, 29);
			this.Bot3000_Input.TabIndex = 13;
			this.Bot3000_Input.TextChanged += new System.EventHandler(this.Input_TextChange);
			this.Bot3000_Input.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Bot_Input_KeyPress);
			// 
			// Bot5000_Input
			// 
			this.Bot5000_Input.Font = new System.Drawing.Font("굴림", 14F);
			this.Bot5000_Input.Location = new System.Drawing.Point(137, 340);
			this.Bot5000_Input.MaxLength = 5000;
			this.Bot5000_Input.Name = "Bot5000_Input";
			this.Bot5000_Input.Size = new System.Drawing.Size(100, 29);
			this.Bot5000_Input.TabIndex = 14;
			this.Bot5000_Input.TextChanged += new System.EventHandler(this.Input_TextChange);
			this.Bot5000_Input.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Bot_Input_KeyPress);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("굴림", 14F);
			this.label9.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.label9.Location = new System.Drawing.Point(318, 31);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(57, 19);
			this.label9.TabIndex = 15;
			this.label9.Text = "Count";
			// 
			// Bot5000_Count
			// 
			this.Bot5000_Count.Font = new System.Drawing.Font("굴림", 14F);
			this.Bot5000_Count.Location = new System.Drawing.Point(297, 340);
			this.Bot5000_Count.MaxLength = 5000;
			this.Bot5000_Count.Name = "Bot5000_Count";
			this.Bot5000_Count.Size = new System.Drawing.Size(100, 29);
			this.Bot5000_Count.TabIndex = 22;
			this.Bot5000_Count.TextChanged += new System.EventHandler(this.Input_TextChange);
			this.Bot5000_Count.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Bot_Input_KeyPress);
			// 
			// Bot3000_Count
			// 
			this.Bot3000_Count.Font = new System.Drawing.Font("굴림", 14F);
			this.Bot3000_Count.Location = new System.Drawing.Point(297, 295);
			this.Bot3000_Count.MaxLength = 5000;
			this.Bot3000_Count.Name = "Bot3000_Count";
			this.Bot3000_Count.Size = new System.Drawing.Size(100, 29);
			this.Bot3000_Count.TabIndex = 21;
			this.Bot3000_Count.TextChanged += new System.EventHandler(this.Input_TextChange);
			this.Bot3000_Count.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Bot_Input_KeyPress);
			// 
			// Bot1000_Count
			// 
			this.Bot1000_Count.Font = new System.Drawing.Font("굴림", 14F);
			this.Bot1000_Count.Location = new System.Drawing.Point(297, 250);
			this.Bot1000_Count.MaxLength = 5000;
			this.Bot1000_Count.Name = "Bot1000_Count";
			this.Bot1000_Count.Size = new System.Drawing.Size(100, 29);
			this.Bot1000_Count.TabIndex = 20;
			this.Bot1000_Count.TextChanged += new System.EventHandler(this.Input_TextChange);
			this.Bot1000_Count.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Bot_Input_KeyPress);
			// 
			// Bot500_Count
			// 
			this.Bot500_Count.Font = new System.Drawing.Font("굴림", 14F);
			this.Bot500_Count.Location = new System.Drawing.Point(297, 205);
			this.Bot500_Count.MaxLength = 5000;
			this.Bot500_Count.Name = "Bot500_Count";
			this.Bot500_Count.Size = new System.Drawing.Size(100, 29);
			this.Bot500_Count.TabIndex = 19;
			this.Bot500_Count.TextChanged += new System.EventHandler(this.Input_TextChange);
			this.Bot500_Count.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Bot_Input_KeyPress);
			// 
			// Bot300_Count
			// 
			this.Bot300_Count.Font = new System.Drawing.Font("굴림", 14F);
			this.Bot300_Count.Location = new System.Drawing.Point(297, 160);
			this.Bot300_Count.MaxLength = 5000;
			this.Bot300_Count.Name = "Bot300_Count";
			this.Bot300_Count.Size = new System.Drawing.Size(100, 29);
			this.Bot300_Count.TabIndex = 18;
			this.Bot300_Count.TextChanged += new System.EventHandler(this.Input_TextChange);
			this.Bot300_Count.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Bot_Input_KeyPress);
			// 
			// Bot100_Count
			// 
			this.Bot100_Count.Font = new System.Drawing.Font("굴림", 14F);
			this.Bot100_Count.Location = new System.Drawing.Point(297, 115);
			this.Bot100_Count.MaxLength = 5000;
			this.Bot100_Count.Name = "Bot100_Count";
			this.Bot100_Count.Size = new System.Drawing.Size(100, 29);
			this.Bot100_Count.TabIndex = 17;
			this.Bot100_Count.TextChanged += new System.EventHandler(this.Input_TextChange);
			this.Bot100_Count.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Bot_Input_KeyPress);
			// 
			// Bot10_Count
			// 
			this.Bot10_Count.Font = new System.Drawing.Font("굴림", 14F);
			this.Bot10_Count.Location = new System.Drawing.Point(297, 70);
			this.Bot10_Count.MaxLength = 5000;
			this.Bot10_Count.Name = "Bot10_Count";
			this.Bot10_Count.Size = new System.Drawing.Size(100, 29);
			this.Bot10_Count.TabIndex = 16;
			this.Bot10_Count.TextChanged += new System.EventHandler(this.Input_TextChange);
			this.Bot10_Count.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Bot_Input_KeyPress);
			// 
			// LocalButton
			// 
			this.LocalButton.Font = new System.Drawing.Font("굴림", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.LocalButton.Location = new System.Drawing.Point(11, 62);
			this.LocalButton.Name = "LocalButton";
			this.LocalButton.Size = new System.Drawing.Size(545, 31);
			this.LocalButton.TabIndex = 23;
			this.LocalButton.Text = "Local Server Connect";
			this.LocalButton.UseVisualStyleBackColor = true;
			this.LocalButton.Click += new System.EventHandler(this.LocalButton_Click);
			// 
			// LocalAddressLabel
			// 
			this.LocalAddressLabel.AutoSize = true;
			this.LocalAddressLabel.Font = new System.Drawing.Font("굴림", 12F);
			this.LocalAddressLabel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			this.LocalAddressLabel.Location = new System.Drawing.Point(8, 33);
			this.LocalAddressLabel.Name = "LocalAddressLabel";
			this.LocalAddressLabel.Size = new System.Drawing.Size(138, 16);
			this.LocalAddressLabel.TabIndex = 24;
			this.LocalAddressLabel.Text = "LocalAdressLabel";
			// 
			// DevAddressLabel
			// 
			this.DevAddressLabel.AutoSize = true;
			this.DevAddressLabel.Font = new System.Drawing.Font("굴림", 12F);
			this.DevAddressLabel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			this.DevAddressLabel.Location = new System.Drawing.Point(8, 110);
			this.DevAddressLabel.Name = "DevAddressLabel";
			this.DevAddressLabel.Size = new System.Drawing.Size(57, 16);
			this.DevAddressLabel.TabIndex = 26;
			this.DevAddressLabel.Text = "label10";
			// 
			// DevButton
			// 
			this.DevButton.Font = new System.Drawing.Font("굴림", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.DevButton.Location = new System.Drawing.Point(11, 129);
			this.DevButton.Name = "DevButton";
			this.DevButton.Size = new System.Drawing.Size(545, 31);
			this.DevButton.TabIndex = 25;
			this.DevButton.Text = "Dev Server Connect";
			this.DevButton.UseVisualStyleBackColor = true;
			this.DevButton.Click += new System.EventHandler(this.DevButton_Click);
			// 
			// StagingAddressLabel
			// 
			this.StagingAddressLabel.AutoSize = true;
			this.StagingAddressLabel.Font = new System.Drawing.Font("굴림", 12F);
			this.StagingAddressLabel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			this.StagingAddressLabel.Location = new System.Drawing.Point(8, 177);
			this.StagingAddressLabel.Name = "StagingAddressLabel";
			this.StagingAddressLabel.Size = new System.Drawing.Size(57, 16);
			this.StagingAddressLabel.TabIndex = 28;
			this.StagingAddressLabel.Text = "label11";
			// 
			// StagingButton
			// 
			this.StagingButton.Font = new System.Drawing.Font("굴림", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.StagingButton.Location = new System.Drawing.Point(11, 196);
			this.StagingButton.Name = "StagingButton";
			this.StagingButton.Size = new System.Drawing.Size(545, 31);
			this.StagingButton.TabIndex = 27;
			this.StagingButton.Text = "Staging Server Connect";
			this.StagingButton.UseVisualStyleBackColor = true;
			this.StagingButton.Click += new System.EventHandler(this.StagingButton_Click);
			// 
			// LogLabel
			// 
			this.LogLabel.AutoSize = true;
			this.LogLabel.Font = new System.Drawing.Font("문체부 제목 돋음체", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
			this.LogLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.LogLabel.Location = new System.Drawing.Point(19, 663);
			this.LogLabel.Name = "LogLabel";
			this.LogLabel.Size = new System.Drawing.Size(0, 19);
			this.LogLabel.TabIndex = 29;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.LocalButton);
			this.groupBox1.Controls.Add(this.DevAddressLabel);
			this.groupBox1.Controls.Add(this.StagingButton);
			this.groupBox1.Controls.Add(this.StagingAddressLabel);
			this.groupBox1.Controls.Add(this.LocalAddressLabel);
			this.groupBox1.Controls.Add(this.DevButton);
			this.groupBox1.Location = new System.Drawing.Point(23, 391);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(576, 253);
			this.groupBox1.TabIndex = 30;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "AI 시작 (서버 연결)";
			// 
			// BotData
			// 
			this.BotData.Controls.Add(this.groupBox3);
			this.BotData.Font = new System.Drawing.Font("굴림", 9F);
			this.BotData.Location = new System.Drawing.Point(23, 15);
			this.BotData.Name = "BotData";
			this.BotData.Size = new System.Drawing.Size(576, 370);
			this.BotData.TabIndex = 31;
			this.BotData.TabStop = false;
			this.BotData.Text = "봇 정보";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.Preset100Btn);
			this.groupBox3.Controls.Add(this.Preset90Btn);
			this.groupBox3.Controls.Add(this.Preset80Btn);
			this.groupBox3.Controls.Add(this.Preset70Btn);
			this.groupBox3.Controls.Add(this.Preset60Btn);
			this.groupBox3.Controls.Add(this.Preset50Btn);
			this.groupBox3.Controls.Add(this.Preset40Btn);
			this.groupBox3.Controls.Add(this.Preset30Btn);
			this.groupBox3.Controls.Add(this.Preset20Btn);
			this.groupBox3.Controls.Add(this.Preset10Btn);
			this.groupBox3.Location = new System.Drawing.Point(443, 20);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(113, 334);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "AI 자동 세팅";
			// 
			// Preset100Btn
			// 
			this.Preset100Btn.Location = new System.Drawing.Point(6, 300);
			this.Preset100Btn.Name = "Preset100Btn";
			this.Preset100Btn.Size = new System.Drawing.Size(101, 23);
			this.Preset100Btn.TabIndex = 9;
			this.Preset100Btn.Text = "채널별로 100명";
			this.Preset100Btn.UseVisualStyleBackColor = true;
			this.Preset100Btn.Click += new System.EventHandler(this.PresetButtonClick);
			// 
			// Preset90Btn
			// 
			this.Preset90Btn.Location = new System.Drawing.Point(6, 270);
			this.Preset90Btn.Name = "Preset90Btn";
			this.Preset90Btn.Size = new System.Drawing.Size(101, 23);
			this.Preset90Btn.TabIndex = 8;
			this.Preset90Btn.Text = "채널별로 90명";
			this.Preset90Btn.UseVisualStyleBackColor = true;
			this.Preset90Btn.Click += new System.EventHandler(this.PresetButtonClick);
			// 
			// Preset80Btn
			// 
			this.Preset80Btn.Location = new System.Drawing.Point(6, 240);
			this.Preset80Btn.Name = "Preset80Btn";
			this.Preset80Btn.Size = new System.Drawing.Size(101, 23);
			this.Preset80Btn.TabIndex = 7;
			this.Preset80Btn.Text = "채널별로 80명";
			this.Preset80Btn.UseVisualStyleBackColor = true;
			this.Preset80Btn.Click += new System.EventHandler(this.PresetButtonClick);
			// 
			// Preset70Btn
			// 
			this.Preset70Btn.Location = new System.Drawing.Point(6, 210);
			this.Preset70Btn.Name = "Preset70Btn";
			this.Preset70Btn.Size = new System.Drawing.Size(101, 23);
			this.Preset70Btn.TabIndex = 6;
			this.Preset70Btn.Text = "채널별로 70명";
			this.Preset70Btn.UseVisualStyleBackColor = true;
			this.Preset70Btn.Click += new System.EventHandler(this.PresetButtonClick);
			// 
			// Preset60Btn
			// 
			this.Preset60Btn.Location = new System.Drawing.Point(6, 180);
			this.Preset60Btn.Name = "Preset60Btn";
			this.Preset60Btn.Size = new System.Drawing.Size(101, 23);
			this.Preset60Btn.TabIndex = 5;
			this.Preset60Btn.Text = "채널별로 60명";
			this.Preset60Btn.UseVisualStyleBackColor = true;
			this.Preset60Btn.Click += new System.EventHandler(this.PresetButtonClick);
			// 
			// Preset50Btn
			// 
			this.Preset50Btn.Location = new System.Drawing.Point(6, 150);
			this.Preset50Btn.Name = "Preset50Btn";
			this.Preset50Btn.Size = new System.Drawing.Size(101, 23);
			this.Preset50Btn.TabIndex = 4;
			this.Preset50Btn.Text = "채널별로 50명";
			this.Preset50Btn.UseVisualStyleBackColor = true;
			this.Preset50Btn.Click += new System.EventHandler(this.PresetButtonClick);
			// 
			// Preset40Btn
			// 
			this.Preset40Btn.Location = new System.Drawing.Point(6, 120);
			this.Preset40Btn.Name = "Preset40Btn";
			this.Preset40Btn.Size = new System.Drawing.Size(101, 23);
			this.Preset40Btn.TabIndex = 3;
			this.Preset40Btn.Text = "채널별로 40명";
			this.Preset40Btn.UseVisualStyleBackColor = true;
			this.Preset40Btn.Click += new System.EventHandler(this.PresetButtonClick);
			// 
			// Preset30Btn
			// 
			this.Preset30Btn.Location = new System.Drawing.Point(6, 90);
			this.Preset30Btn.Name = "Preset30Btn";
			this.Preset30Btn.Size = new System.Drawing.Size(101, 23);
			this.Preset30Btn.TabIndex = 2;
			this.Preset30Btn.Text = "채널별로 30명";
			this.Preset30Btn.UseVisualStyleBackColor = true;
			this.Preset30Btn.Click += new System.EventHandler(this.PresetButtonClick);
			// 
			// Preset20Btn
			// 
			this.Preset20Btn.Location = new System.Drawing.Point(6, 60);
			this.Preset20Btn.Name = "Preset20Btn";
			this.Preset20Btn.Size = new System.Drawing.Size(101, 23);
			this.Preset20Btn.TabIndex = 1;
			this.Preset20Btn.Text = "채널별로 20명";
			this.Preset20Btn.UseVisualStyleBackColor = true;
			this.Preset20Btn.Click += new System.EventHandler(this.PresetButtonClick);
			// 
			// Preset10Btn
			// 
			this.Preset10Btn.Location = new System.Drawing.Point(6, 30);
			this.Preset10Btn.Name = "Preset10Btn";
			this.Preset10Btn.Size = new System.Drawing.Size(101, 23);
			this.Preset10Btn.TabIndex = 0;
			this.Preset10Btn.Text = "채널별로 10명";
			this.Preset10Btn.UseVisualStyleBackColor = true;
			this.Preset10Btn.Click += new System.EventHandler(this.PresetButtonClick);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.AI_Condition_Button);
			this.groupBox2.Location = new System.Drawing.Point(648, 15);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(351, 129);
			this.groupBox2.TabIndex = 32;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "데이터 파일";
			// 
			// AI_Condition_Button
			// 
			this.AI_Condition_Button.Location = new System.Drawing.Point(31, 46);
			this.AI_Condition_Button.Name = "AI_Condition_Button";
			this.AI_Condition_Button.Size = new System.Drawing.Size(289, 49);
			this.AI_Condition_Button.TabIndex = 1;
			this.AI_Condition_Button.Text = "AI Condition";
			this.AI_Condition_Button.UseVisualStyleBackColor = true;
			this.AI_Condition_Button.Click += new System.EventHandler(this.AI_Condition_Button_Click);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.ClientSize = new System.Drawing.Size(1024, 728);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.LogLabel);
			this.Controls.Add(this.Bot5000_Count);
			this.Controls.Add(this.Bot3000_Count);
			this.Controls.Add(this.Bot1000_Count);
			this.Controls.Add(this.Bot500_Count);
			this.Controls.Add(this.Bot300_Count);
			this.Controls.Add(this.Bot100_Count);
			this.Controls.Add(this.Bot10_Count);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.Bot5000_Input);
			this.Controls.Add(this.Bot3000_Input);
			this.Controls.Add(this.Bot1000_Input);
			this.Controls.Add(this.Bot500_Input);
			this.Controls.Add(this.Bot300_Input);
			this.Controls.Add(this.Bot100_Input);
			this.Controls.Add(this.Bot10_Input);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.BotData);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.Text = "Form1";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.BotData.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		public System.Windows.Forms.TextBox Bot10_Input;
		public System.Windows.Forms.TextBox Bot100_Input;
		public System.Windows.Forms.TextBox Bot300_Input;
		public System.Windows.Forms.TextBox Bot500_Input;
		public System.Windows.Forms.TextBox Bot1000_Input;
		public System.Windows.Forms.TextBox Bot3000_Input;
		public System.Windows.Forms.TextBox Bot5000_Input;
		private System.Windows.Forms.Label label9;
		public System.Windows.Forms.TextBox Bot5000_Count;
		public System.Windows.Forms.TextBox Bot3000_Count;
		public System.Windows.Forms.TextBox Bot1000_Count;
		public System.Windows.Forms.TextBox Bot500_Count;
		public System.Windows.Forms.TextBox Bot300_Count;
		public System.Windows.Forms.TextBox Bot100_Count;
		public System.Windows.Forms.TextBox Bot10_Count;
		private System.Windows.Forms.Button LocalButton;
		private System.Windows.Forms.Label LocalAddressLabel;
		private System.Windows.Forms.Label DevAddressLabel;
		private System.Windows.Forms.Button DevButton;
		private System.Windows.Forms.Label StagingAddressLabel;
		private System.Windows.Forms.Button StagingButton;
		private System.Windows.Forms.Label LogLabel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox BotData;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button AI_Condition_Button;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button Preset100Btn;
		private System.Windows.Forms.Button Preset90Btn;
		private System.Windows.Forms.Button Preset80Btn;
		private System.Windows.Forms.Button Preset70Btn;
		private System.Windows.Forms.Button Preset60Btn;
		private System.Windows.Forms.Button Preset50Btn;
		private System.Windows.Forms.Button Preset40Btn;
		private System.Windows.Forms.Button Preset30Btn;
		private System.Windows.Forms.Button Preset20Btn;
		private System.Windows.Forms.Button Preset10Btn;
	}
}
