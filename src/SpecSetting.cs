/*
 * Edits the aperture settings held in a shared Spec1 object through a dialog. On Load, OnLoaded
 * copies specdata into the controls. The change handlers keep the option panels and the F-number
 * and Airy labels in step with what the user picks. The OK button copies every control back into
 * specdata, calls CallDelegate and hides the form. specdata must be assigned before the form is
 * first shown, because both directions dereference it without a null check.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace difr01
{
	public class SpecSetting : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.NumericUpDown numericUpDown太さ;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.CheckBox checkBoxImageMode;
		private System.Windows.Forms.RadioButton radioButtonArm4;
		private System.Windows.Forms.RadioButton radioButtonArm3;
		private System.Windows.Forms.RadioButton radioButtonArm2;
		private System.Windows.Forms.RadioButton radioButtonArm1;
		private System.Windows.Forms.RadioButton radioButtonNoArm;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioButtonApoNo;
		private System.Windows.Forms.RadioButton radioButtonApoCos;
		private System.Windows.Forms.RadioButton radioButtonApoAmi;
		private System.Windows.Forms.RadioButton radioButtonApoJ1;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Panel panelAmi;
		private System.Windows.Forms.Panel panel太さ;
		private System.Windows.Forms.TextBox textBoxApo透過率3;
		private System.Windows.Forms.TextBox textBoxApo直径3;
		private System.Windows.Forms.TextBox textBoxApo透過率2;
		private System.Windows.Forms.TextBox textBoxApo直径2;
		private System.Windows.Forms.TextBox textBoxApo透過率1;
		private System.Windows.Forms.TextBox textBoxApo直径1;
		private System.Windows.Forms.Panel panelJ1;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.NumericUpDown nudJ1;
		private System.Windows.Forms.NumericUpDown numericUpDown有効径;
		private System.Windows.Forms.NumericUpDown numericUpDown副鏡径;
		private System.Windows.Forms.NumericUpDown numericUpDown焦点距離;
		private System.Windows.Forms.NumericUpDown numericUpDownデフォーカス量;
		private System.Windows.Forms.Label labelF値;
		private System.Windows.Forms.RadioButton radioButtonCircle;
		private System.Windows.Forms.RadioButton radioButtonHexMask;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Panel panelADM;
		private System.Windows.Forms.RadioButton radioButtonADM;
		private System.Windows.Forms.NumericUpDown numericUpDownADMHole;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.CheckBox checkBox開口描画;
		private System.Windows.Forms.GroupBox groupBox開口形状;
		private System.Windows.Forms.Label labelエアリー予定;
		/// <summary>
		/// The settings object this dialog reads from and writes into in place; the caller sets it
		/// after construction and before showing the form.
		/// </summary>
		public Spec1 specdata;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls; nothing from specdata is read until Load runs OnLoaded.
		/// </summary>
		public SpecSetting()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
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

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SpecSetting));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButtonArm4 = new System.Windows.Forms.RadioButton();
			this.radioButtonArm3 = new System.Windows.Forms.RadioButton();
			this.radioButtonArm2 = new System.Windows.Forms.RadioButton();
			this.radioButtonArm1 = new System.Windows.Forms.RadioButton();
			this.radioButtonNoArm = new System.Windows.Forms.RadioButton();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.numericUpDown太さ = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.checkBoxImageMode = new System.Windows.Forms.CheckBox();
			this.label11 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioButtonApoJ1 = new System.Windows.Forms.RadioButton();
			this.radioButtonApoAmi = new System.Windows.Forms.RadioButton();
			this.radioButtonApoCos = new System.Windows.Forms.RadioButton();
			this.radioButtonApoNo = new System.Windows.Forms.RadioButton();
			this.panelAmi = new System.Windows.Forms.Panel();
			this.label22 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.textBoxApo透過率3 = new System.Windows.Forms.TextBox();
			this.textBoxApo直径3 = new System.Windows.Forms.TextBox();
			this.textBoxApo透過率2 = new System.Windows.Forms.TextBox();
			this.textBoxApo直径2 = new System.Windows.Forms.TextBox();
			this.textBoxApo透過率1 = new System.Windows.Forms.TextBox();
			this.textBoxApo直径1 = new System.Windows.Forms.TextBox();
			this.panel太さ = new System.Windows.Forms.Panel();
			this.panelJ1 = new System.Windows.Forms.Panel();
			this.label23 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.nudJ1 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown有効径 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown副鏡径 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown焦点距離 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownデフォーカス量 = new System.Windows.Forms.NumericUpDown();
			this.labelF値 = new System.Windows.Forms.Label();
			this.groupBox開口形状 = new System.Windows.Forms.GroupBox();
			this.radioButtonADM = new System.Windows.Forms.RadioButton();
			this.radioButtonHexMask = new System.Windows.Forms.RadioButton();
			this.radioButtonCircle = new System.Windows.Forms.RadioButton();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.panelADM = new System.Windows.Forms.Panel();
			this.label27 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.numericUpDownADMHole = new System.Windows.Forms.NumericUpDown();
			this.checkBox開口描画 = new System.Windows.Forms.CheckBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.label28 = new System.Windows.Forms.Label();
			this.labelエアリー予定 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown太さ)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.panelAmi.SuspendLayout();
			this.panel太さ.SuspendLayout();
			this.panelJ1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudJ1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown有効径)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown副鏡径)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown焦点距離)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownデフォーカス量)).BeginInit();
			this.groupBox開口形状.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.panelADM.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownADMHole)).BeginInit();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "有効径";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(128, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "mm";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(128, 60);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(24, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "mm";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 60);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(60, 16);
			this.label4.TabIndex = 4;
			this.label4.Text = "焦点距離";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 36);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 16);
			this.label5.TabIndex = 7;
			this.label5.Text = "副鏡径";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(128, 36);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(24, 16);
			this.label6.TabIndex = 8;
			this.label6.Text = "mm";
			// 
			// button1
			// 
			this.button1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.button1.Location = new System.Drawing.Point(216, 284);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 24);
			this.button1.TabIndex = 9;
			this.button1.Text = "OK";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioButtonArm4);
			this.groupBox1.Controls.Add(this.radioButtonArm3);
			this.groupBox1.Controls.Add(this.radioButtonArm2);
			this.groupBox1.Controls.Add(this.radioButtonArm1);
			this.groupBox1.Controls.Add(this.radioButtonNoArm);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(120, 104);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "支持脚";
			// 
			// radioButtonArm4
			// 
			this.radioButtonArm4.Location = new System.Drawing.Point(8, 84);
			this.radioButtonArm4.Name = "radioButtonArm4";
			this.radioButtonArm4.Size = new System.Drawing.Size(104, 16);
			this.radioButtonArm4.TabIndex = 4;
			this.radioButtonArm4.Text = "4本(十字)";
			// 
			// radioButtonArm3
			// 
			this.radioButtonArm3.Location = new System.Drawing.Point(8, 68);
			this.radioButtonArm3.Name = "radioButtonArm3";
			this.radioButtonArm3.Size = new System.Drawing.Size(104, 16);
			this.radioButtonArm3.TabIndex = 3;
			this.radioButtonArm3.Text = "3本(120度間隔)";
			// 
			// radioButtonArm2
			// 
			this.radioButtonArm2.Location = new System.Drawing.Point(8, 52);
			this.radioButtonArm2.Name = "radioButtonArm2";
			this.radioButtonArm2.Size = new System.Drawing.Size(80, 16);
			this.radioButtonArm2.TabIndex = 2;
			this.radioButtonArm2.Text = "2本(L字)";
			// 
			// radioButtonArm1
			// 
			this.radioButtonArm1.Location = new System.Drawing.Point(8, 36);
			this.radioButtonArm1.Name = "radioButtonArm1";
			this.radioButtonArm1.Size = new System.Drawing.Size(44, 16);
			this.radioButtonArm1.TabIndex = 1;
			this.radioButtonArm1.Text = "1本";
			// 
			// radioButtonNoArm
			// 
			this.radioButtonNoArm.Checked = true;
			this.radioButtonNoArm.Location = new System.Drawing.Point(8, 20);
			this.radioButtonNoArm.Name = "radioButtonNoArm";
			this.radioButtonNoArm.Size = new System.Drawing.Size(44, 16);
			this.radioButtonNoArm.TabIndex = 0;
			this.radioButtonNoArm.TabStop = true;
			this.radioButtonNoArm.Text = "なし";
			this.radioButtonNoArm.CheckedChanged += new System.EventHandler(this.radioButtonNoArm_CheckedChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(152, 36);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(108, 16);
			this.label7.TabIndex = 11;
			this.label7.Text = "(0mmで、副鏡なし)";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(144, 108);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(24, 16);
			this.label8.TabIndex = 14;
			this.label8.Text = "mm";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 108);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(76, 16);
			this.label9.TabIndex = 13;
			this.label9.Text = "デフォーカス量";
			// 
			// numericUpDown太さ
			// 
			this.numericUpDown太さ.Location = new System.Drawing.Point(64, 12);
			this.numericUpDown太さ.Maximum = new System.Decimal(new int[] {
																			  20,
																			  0,
																			  0,
																			  0});
			this.numericUpDown太さ.Name = "numericUpDown太さ";
			this.numericUpDown太さ.Size = new System.Drawing.Size(44, 19);
			this.numericUpDown太さ.TabIndex = 15;
			this.numericUpDown太さ.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 16);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(52, 16);
			this.label10.TabIndex = 16;
			this.label10.Text = "脚の太さ";
			// 
			// checkBoxImageMode
			// 
			this.checkBoxImageMode.Location = new System.Drawing.Point(160, 8);
			this.checkBoxImageMode.Name = "checkBoxImageMode";
			this.checkBoxImageMode.Size = new System.Drawing.Size(144, 20);
			this.checkBoxImageMode.TabIndex = 17;
			this.checkBoxImageMode.Text = "画像で開口形状を指定";
			this.checkBoxImageMode.CheckedChanged += new System.EventHandler(this.checkBoxImageMode_CheckedChanged);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(112, 16);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(28, 16);
			this.label11.TabIndex = 18;
			this.label11.Text = "mm";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radioButtonApoJ1);
			this.groupBox2.Controls.Add(this.radioButtonApoAmi);
			this.groupBox2.Controls.Add(this.radioButtonApoCos);
			this.groupBox2.Controls.Add(this.radioButtonApoNo);
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(112, 88);
			this.groupBox2.TabIndex = 19;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Apodization";
			// 
			// radioButtonApoJ1
			// 
			this.radioButtonApoJ1.Location = new System.Drawing.Point(8, 64);
			this.radioButtonApoJ1.Name = "radioButtonApoJ1";
			this.radioButtonApoJ1.Size = new System.Drawing.Size(84, 16);
			this.radioButtonApoJ1.TabIndex = 3;
			this.radioButtonApoJ1.Text = "ベッセル";
			this.radioButtonApoJ1.CheckedChanged += new System.EventHandler(this.radioButtonApoJ1_CheckedChanged);
			// 
			// radioButtonApoAmi
			// 
			this.radioButtonApoAmi.Location = new System.Drawing.Point(8, 48);
			this.radioButtonApoAmi.Name = "radioButtonApoAmi";
			this.radioButtonApoAmi.Size = new System.Drawing.Size(84, 16);
			this.radioButtonApoAmi.TabIndex = 2;
			this.radioButtonApoAmi.Text = "３段半透明";
			this.radioButtonApoAmi.CheckedChanged += new System.EventHandler(this.radioButtonApoAmi_CheckedChanged);
			// 
			// radioButtonApoCos
			// 
			this.radioButtonApoCos.Location = new System.Drawing.Point(8, 32);
			this.radioButtonApoCos.Name = "radioButtonApoCos";
			this.radioButtonApoCos.Size = new System.Drawing.Size(68, 16);
			this.radioButtonApoCos.TabIndex = 1;
			this.radioButtonApoCos.Text = "コサイン";
			// 
			// radioButtonApoNo
			// 
			this.radioButtonApoNo.Checked = true;
			this.radioButtonApoNo.Location = new System.Drawing.Point(8, 16);
			this.radioButtonApoNo.Name = "radioButtonApoNo";
			this.radioButtonApoNo.Size = new System.Drawing.Size(44, 16);
			this.radioButtonApoNo.TabIndex = 0;
			this.radioButtonApoNo.TabStop = true;
			this.radioButtonApoNo.Text = "なし";
			// 
			// panelAmi
			// 
			this.panelAmi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelAmi.Controls.Add(this.label22);
			this.panelAmi.Controls.Add(this.label21);
			this.panelAmi.Controls.Add(this.label20);
			this.panelAmi.Controls.Add(this.label19);
			this.panelAmi.Controls.Add(this.label18);
			this.panelAmi.Controls.Add(this.label17);
			this.panelAmi.Controls.Add(this.label16);
			this.panelAmi.Controls.Add(this.label15);
			this.panelAmi.Controls.Add(this.label14);
			this.panelAmi.Controls.Add(this.label13);
			this.panelAmi.Controls.Add(this.label12);
			this.panelAmi.Controls.Add(this.textBoxApo透過率3);
			this.panelAmi.Controls.Add(this.textBoxApo直径3);
			this.panelAmi.Controls.Add(this.textBoxApo透過率2);
			this.panelAmi.Controls.Add(this.textBoxApo直径2);
			this.panelAmi.Controls.Add(this.textBoxApo透過率1);
			this.panelAmi.Controls.Add(this.textBoxApo直径1);
			this.panelAmi.Location = new System.Drawing.Point(132, 8);
			this.panelAmi.Name = "panelAmi";
			this.panelAmi.Size = new System.Drawing.Size(148, 104);
			this.panelAmi.TabIndex = 20;
			this.panelAmi.Visible = false;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(120, 76);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(12, 16);
			this.label22.TabIndex = 29;
			this.label22.Text = "%";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(120, 52);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(12, 16);
			this.label21.TabIndex = 28;
			this.label21.Text = "%";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(120, 28);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(12, 16);
			this.label20.TabIndex = 27;
			this.label20.Text = "%";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(60, 76);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(12, 16);
			this.label19.TabIndex = 26;
			this.label19.Text = "%";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(60, 52);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(12, 16);
			this.label18.TabIndex = 25;
			this.label18.Text = "%";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(60, 28);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(12, 16);
			this.label17.TabIndex = 24;
			this.label17.Text = "%";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(8, 72);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(16, 16);
			this.label16.TabIndex = 23;
			this.label16.Text = "3";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 48);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(16, 16);
			this.label15.TabIndex = 22;
			this.label15.Text = "2";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 24);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(16, 16);
			this.label14.TabIndex = 21;
			this.label14.Text = "1";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(92, 8);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(44, 16);
			this.label13.TabIndex = 20;
			this.label13.Text = "透過率";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(32, 8);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(36, 16);
			this.label12.TabIndex = 19;
			this.label12.Text = "直径";
			// 
			// textBoxApo透過率3
			// 
			this.textBoxApo透過率3.Location = new System.Drawing.Point(88, 72);
			this.textBoxApo透過率3.MaxLength = 3;
			this.textBoxApo透過率3.Name = "textBoxApo透過率3";
			this.textBoxApo透過率3.Size = new System.Drawing.Size(28, 19);
			this.textBoxApo透過率3.TabIndex = 18;
			this.textBoxApo透過率3.Text = "26";
			this.textBoxApo透過率3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxApo透過率3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
			// 
			// textBoxApo直径3
			// 
			this.textBoxApo直径3.Location = new System.Drawing.Point(28, 72);
			this.textBoxApo直径3.MaxLength = 3;
			this.textBoxApo直径3.Name = "textBoxApo直径3";
			this.textBoxApo直径3.Size = new System.Drawing.Size(28, 19);
			this.textBoxApo直径3.TabIndex = 17;
			this.textBoxApo直径3.Text = "80";
			this.textBoxApo直径3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxApo直径3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
			// 
			// textBoxApo透過率2
			// 
			this.textBoxApo透過率2.Location = new System.Drawing.Point(88, 48);
			this.textBoxApo透過率2.MaxLength = 3;
			this.textBoxApo透過率2.Name = "textBoxApo透過率2";
			this.textBoxApo透過率2.Size = new System.Drawing.Size(28, 19);
			this.textBoxApo透過率2.TabIndex = 16;
			this.textBoxApo透過率2.Text = "40";
			this.textBoxApo透過率2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxApo透過率2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
			// 
			// textBoxApo直径2
			// 
			this.textBoxApo直径2.Location = new System.Drawing.Point(28, 48);
			this.textBoxApo直径2.MaxLength = 3;
			this.textBoxApo直径2.Name = "textBoxApo直径2";
			this.textBoxApo直径2.Size = new System.Drawing.Size(28, 19);
			this.textBoxApo直径2.TabIndex = 15;
			this.textBoxApo直径2.Text = "60";
			this.textBoxApo直径2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxApo直径2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
			// 
			// textBoxApo透過率1
			// 
			this.textBoxApo透過率1.Location = new System.Drawing.Point(88, 24);
			this.textBoxApo透過率1.MaxLength = 3;
			this.textBoxApo透過率1.Name = "textBoxApo透過率1";
			this.textBoxApo透過率1.Size = new System.Drawing.Size(28, 19);
			this.textBoxApo透過率1.TabIndex = 14;
			this.textBoxApo透過率1.Text = "64";
			this.textBoxApo透過率1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxApo透過率1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
			// 
			// textBoxApo直径1
			// 
			this.textBoxApo直径1.Location = new System.Drawing.Point(28, 24);
			this.textBoxApo直径1.MaxLength = 3;
			this.textBoxApo直径1.Name = "textBoxApo直径1";
			this.textBoxApo直径1.Size = new System.Drawing.Size(28, 19);
			this.textBoxApo直径1.TabIndex = 13;
			this.textBoxApo直径1.Text = "40";
			this.textBoxApo直径1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxApo直径1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
			// 
			// panel太さ
			// 
			this.panel太さ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel太さ.Controls.Add(this.numericUpDown太さ);
			this.panel太さ.Controls.Add(this.label10);
			this.panel太さ.Controls.Add(this.label11);
			this.panel太さ.Location = new System.Drawing.Point(132, 12);
			this.panel太さ.Name = "panel太さ";
			this.panel太さ.Size = new System.Drawing.Size(148, 40);
			this.panel太さ.TabIndex = 21;
			this.panel太さ.Visible = false;
			// 
			// panelJ1
			// 
			this.panelJ1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelJ1.Controls.Add(this.label23);
			this.panelJ1.Controls.Add(this.label24);
			this.panelJ1.Controls.Add(this.nudJ1);
			this.panelJ1.Location = new System.Drawing.Point(132, 8);
			this.panelJ1.Name = "panelJ1";
			this.panelJ1.Size = new System.Drawing.Size(148, 56);
			this.panelJ1.TabIndex = 22;
			this.panelJ1.Visible = false;
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(40, 32);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(76, 16);
			this.label23.TabIndex = 2;
			this.label23.Text = "低 5～60 高";
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(8, 8);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(52, 20);
			this.label24.TabIndex = 1;
			this.label24.Text = "集中度";
			// 
			// nudJ1
			// 
			this.nudJ1.Location = new System.Drawing.Point(72, 4);
			this.nudJ1.Maximum = new System.Decimal(new int[] {
																  60,
																  0,
																  0,
																  0});
			this.nudJ1.Minimum = new System.Decimal(new int[] {
																  5,
																  0,
																  0,
																  0});
			this.nudJ1.Name = "nudJ1";
			this.nudJ1.Size = new System.Drawing.Size(48, 19);
			this.nudJ1.TabIndex = 0;
			this.nudJ1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudJ1.Value = new System.Decimal(new int[] {
																30,
																0,
																0,
																0});
			// 
			// numericUpDown有効径
			// 
			this.numericUpDown有効径.Location = new System.Drawing.Point(72, 8);
			this.numericUpDown有効径.Maximum = new System.Decimal(new int[] {
																				2000,
																				0,
																				0,
																				0});
			this.numericUpDown有効径.Minimum = new System.Decimal(new int[] {
																				25,
																				0,
																				0,
																				0});
			this.numericUpDown有効径.Name = "numericUpDown有効径";
			this.numericUpDown有効径.Size = new System.Drawing.Size(56, 19);
			this.numericUpDown有効径.TabIndex = 23;
			this.numericUpDown有効径.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown有効径.Value = new System.Decimal(new int[] {
																			  25,
																			  0,
																			  0,
																			  0});
			this.numericUpDown有効径.ValueChanged += new System.EventHandler(this.numericUpDown有効径_ValueChanged);
			// 
			// numericUpDown副鏡径
			// 
			this.numericUpDown副鏡径.Location = new System.Drawing.Point(72, 32);
			this.numericUpDown副鏡径.Maximum = new System.Decimal(new int[] {
																				2000,
																				0,
																				0,
																				0});
			this.numericUpDown副鏡径.Name = "numericUpDown副鏡径";
			this.numericUpDown副鏡径.Size = new System.Drawing.Size(56, 19);
			this.numericUpDown副鏡径.TabIndex = 24;
			this.numericUpDown副鏡径.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// numericUpDown焦点距離
			// 
			this.numericUpDown焦点距離.Increment = new System.Decimal(new int[] {
																					10,
																					0,
																					0,
																					0});
			this.numericUpDown焦点距離.Location = new System.Drawing.Point(72, 56);
			this.numericUpDown焦点距離.Maximum = new System.Decimal(new int[] {
																				  99999,
																				  0,
																				  0,
																				  0});
			this.numericUpDown焦点距離.Minimum = new System.Decimal(new int[] {
																				  100,
																				  0,
																				  0,
																				  0});
			this.numericUpDown焦点距離.Name = "numericUpDown焦点距離";
			this.numericUpDown焦点距離.Size = new System.Drawing.Size(56, 19);
			this.numericUpDown焦点距離.TabIndex = 25;
			this.numericUpDown焦点距離.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDown焦点距離.Value = new System.Decimal(new int[] {
																				100,
																				0,
																				0,
																				0});
			this.numericUpDown焦点距離.ValueChanged += new System.EventHandler(this.numericUpDown焦点距離_ValueChanged);
			// 
			// numericUpDownデフォーカス量
			// 
			this.numericUpDownデフォーカス量.DecimalPlaces = 2;
			this.numericUpDownデフォーカス量.Increment = new System.Decimal(new int[] {
																						  1,
																						  0,
																						  0,
																						  65536});
			this.numericUpDownデフォーカス量.Location = new System.Drawing.Point(88, 104);
			this.numericUpDownデフォーカス量.Maximum = new System.Decimal(new int[] {
																						30,
																						0,
																						0,
																						0});
			this.numericUpDownデフォーカス量.Minimum = new System.Decimal(new int[] {
																						30,
																						0,
																						0,
																						-2147483648});
			this.numericUpDownデフォーカス量.Name = "numericUpDownデフォーカス量";
			this.numericUpDownデフォーカス量.Size = new System.Drawing.Size(56, 19);
			this.numericUpDownデフォーカス量.TabIndex = 26;
			this.numericUpDownデフォーカス量.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// labelF値
			// 
			this.labelF値.Location = new System.Drawing.Point(160, 60);
			this.labelF値.Name = "labelF値";
			this.labelF値.Size = new System.Drawing.Size(80, 16);
			this.labelF値.TabIndex = 27;
			// 
			// groupBox開口形状
			// 
			this.groupBox開口形状.Controls.Add(this.radioButtonADM);
			this.groupBox開口形状.Controls.Add(this.radioButtonHexMask);
			this.groupBox開口形状.Controls.Add(this.radioButtonCircle);
			this.groupBox開口形状.Location = new System.Drawing.Point(8, 28);
			this.groupBox開口形状.Name = "groupBox開口形状";
			this.groupBox開口形状.Size = new System.Drawing.Size(156, 84);
			this.groupBox開口形状.TabIndex = 28;
			this.groupBox開口形状.TabStop = false;
			this.groupBox開口形状.Text = "開口形状";
			// 
			// radioButtonADM
			// 
			this.radioButtonADM.Location = new System.Drawing.Point(12, 60);
			this.radioButtonADM.Name = "radioButtonADM";
			this.radioButtonADM.Size = new System.Drawing.Size(140, 16);
			this.radioButtonADM.TabIndex = 2;
			this.radioButtonADM.Text = "アンチジフラクションマスク";
			this.radioButtonADM.CheckedChanged += new System.EventHandler(this.radioButtonADM_CheckedChanged);
			// 
			// radioButtonHexMask
			// 
			this.radioButtonHexMask.Location = new System.Drawing.Point(12, 40);
			this.radioButtonHexMask.Name = "radioButtonHexMask";
			this.radioButtonHexMask.Size = new System.Drawing.Size(88, 16);
			this.radioButtonHexMask.TabIndex = 1;
			this.radioButtonHexMask.Text = "六角マスク";
			// 
			// radioButtonCircle
			// 
			this.radioButtonCircle.Checked = true;
			this.radioButtonCircle.Location = new System.Drawing.Point(12, 20);
			this.radioButtonCircle.Name = "radioButtonCircle";
			this.radioButtonCircle.Size = new System.Drawing.Size(88, 16);
			this.radioButtonCircle.TabIndex = 0;
			this.radioButtonCircle.TabStop = true;
			this.radioButtonCircle.Text = "円形開口";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Location = new System.Drawing.Point(8, 132);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(296, 144);
			this.tabControl1.TabIndex = 29;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.panelADM);
			this.tabPage1.Controls.Add(this.groupBox開口形状);
			this.tabPage1.Controls.Add(this.checkBox開口描画);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(288, 119);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "開口形状";
			// 
			// panelADM
			// 
			this.panelADM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelADM.Controls.Add(this.label27);
			this.panelADM.Controls.Add(this.label26);
			this.panelADM.Controls.Add(this.label25);
			this.panelADM.Controls.Add(this.numericUpDownADMHole);
			this.panelADM.Location = new System.Drawing.Point(168, 12);
			this.panelADM.Name = "panelADM";
			this.panelADM.Size = new System.Drawing.Size(112, 96);
			this.panelADM.TabIndex = 29;
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(8, 52);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(100, 32);
			this.label27.TabIndex = 3;
			this.label27.Text = "有効径の1/3以下で指定してください";
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(56, 28);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(27, 15);
			this.label26.TabIndex = 2;
			this.label26.Text = "mm";
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(4, 4);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(56, 20);
			this.label25.TabIndex = 1;
			this.label25.Text = "穴の直径";
			// 
			// numericUpDownADMHole
			// 
			this.numericUpDownADMHole.Location = new System.Drawing.Point(4, 24);
			this.numericUpDownADMHole.Maximum = new System.Decimal(new int[] {
																				 999,
																				 0,
																				 0,
																				 0});
			this.numericUpDownADMHole.Name = "numericUpDownADMHole";
			this.numericUpDownADMHole.Size = new System.Drawing.Size(48, 19);
			this.numericUpDownADMHole.TabIndex = 0;
			this.numericUpDownADMHole.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// checkBox開口描画
			// 
			this.checkBox開口描画.Location = new System.Drawing.Point(12, 4);
			this.checkBox開口描画.Name = "checkBox開口描画";
			this.checkBox開口描画.Size = new System.Drawing.Size(120, 20);
			this.checkBox開口描画.TabIndex = 31;
			this.checkBox開口描画.Text = "開口部を描画する";
			this.checkBox開口描画.CheckedChanged += new System.EventHandler(this.checkBox開口描画_CheckedChanged);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox1);
			this.tabPage2.Controls.Add(this.panel太さ);
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(288, 119);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "副鏡支持脚";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.panelJ1);
			this.tabPage3.Controls.Add(this.groupBox2);
			this.tabPage3.Controls.Add(this.panelAmi);
			this.tabPage3.Location = new System.Drawing.Point(4, 21);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(288, 119);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "アポダイジングフィルタ";
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(176, 108);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(96, 16);
			this.label28.TabIndex = 30;
			this.label28.Text = "(-内ピン +外ピン)";
			// 
			// labelエアリー予定
			// 
			this.labelエアリー予定.Location = new System.Drawing.Point(8, 84);
			this.labelエアリー予定.Name = "labelエアリー予定";
			this.labelエアリー予定.Size = new System.Drawing.Size(296, 16);
			this.labelエアリー予定.TabIndex = 31;
			// 
			// SpecSetting
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(308, 314);
			this.ControlBox = false;
			this.Controls.Add(this.labelエアリー予定);
			this.Controls.Add(this.label28);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.labelF値);
			this.Controls.Add(this.numericUpDownデフォーカス量);
			this.Controls.Add(this.numericUpDown焦点距離);
			this.Controls.Add(this.numericUpDown副鏡径);
			this.Controls.Add(this.numericUpDown有効径);
			this.Controls.Add(this.checkBoxImageMode);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SpecSetting";
			this.Text = "開口部の設定";
			this.Load += new System.EventHandler(this.SpecSetting_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown太さ)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.panelAmi.ResumeLayout(false);
			this.panel太さ.ResumeLayout(false);
			this.panelJ1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudJ1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown有効径)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown副鏡径)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown焦点距離)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownデフォーカス量)).EndInit();
			this.groupBox開口形状.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.panelADM.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownADMHole)).EndInit();
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shared by all six apodization text boxes: digits, Tab and Backspace pass, every other
		/// key is marked handled so it never reaches the box. With MaxLength 3 the boxes can hold
		/// at most 999, and Backspace can leave them empty.
		/// </summary>
		private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if( (e.KeyChar!='\t') && (e.KeyChar!='\b') &&
				((e.KeyChar>'9')||(e.KeyChar<'0')) )
			{
				//数字以外は キャンセル
				e.Handled = true;
			}		
		}

		/// <summary>
		/// Like the digit filter above but also lets '.', '+' and '-' through; Backspace is not in
		/// its allowed set.
		/// </summary>
		private void KeyPressAtDouble(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if( (e.KeyChar!='\t')   &&
				( ((e.KeyChar>'9')||(e.KeyChar<'0'))   &&
					(e.KeyChar!='.') && (e.KeyChar!='+') && (e.KeyChar!='-') ) )
			{
				//数字以外は キャンセル
				e.Handled = true;
			}		
		}

		/// <summary>
		/// Writes every control back into specdata, then notifies listeners and hides the dialog.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			// The (int) casts truncate, but these boxes have no decimal places, so the values are
			// already whole.
			specdata.口径 = (int)numericUpDown有効径.Value;
			specdata.副鏡口径 = (int)numericUpDown副鏡径.Value;
			specdata.焦点距離 = (int)numericUpDown焦点距離.Value;
			// This box runs from -30 to 30 in steps of 0.1 with two decimals shown, so it is kept
			// as double rather than cast to int.
			specdata.デフォーカス量 = (double)numericUpDownデフォーカス量.Value;
			specdata.脚の太さ = (int)numericUpDown太さ.Value;
			// Radio buttons in the same group box uncheck each other, so exactly one of these five
			// tests matches.
			if(radioButtonNoArm.Checked){specdata.脚の本数 = 0;}
			if(radioButtonArm1.Checked) {specdata.脚の本数 = 1;}
			if(radioButtonArm2.Checked) {specdata.脚の本数 = 2;}
			if(radioButtonArm3.Checked) {specdata.脚の本数 = 3;}
			if(radioButtonArm4.Checked) {specdata.脚の本数 = 4;}

			// If a box is empty or otherwise fails to parse, TryParse returns false and the
			// previous specdata value is kept instead of writing 0.
			specdata.網アポ直径1 = int.TryParse(this.textBoxApo直径1.Text, out int 直径1) ? 直径1 : specdata.網アポ直径1;
			specdata.網アポ直径2 = int.TryParse(this.textBoxApo直径2.Text, out int 直径2) ? 直径2 : specdata.網アポ直径2;
			specdata.網アポ直径3 = int.TryParse(this.textBoxApo直径3.Text, out int 直径3) ? 直径3 : specdata.網アポ直径3;
			specdata.透過率1 = int.TryParse(this.textBoxApo透過率1.Text, out int 透過率1) ? 透過率1 : specdata.透過率1;
			specdata.透過率2 = int.TryParse(this.textBoxApo透過率2.Text, out int 透過率2) ? 透過率2 : specdata.透過率2;
			specdata.透過率3 = int.TryParse(this.textBoxApo透過率3.Text, out int 透過率3) ? 透過率3 : specdata.透過率3;

			// Same one-of-four rule as the arm count; the order of the tests does not matter.
			if(radioButtonApoCos.Checked){specdata.ApoMode.Mode = ApoScreenMode.コサインマスク;}
			if(radioButtonApoNo.Checked) {specdata.ApoMode.Mode = ApoScreenMode.全透過;}
			if(radioButtonApoAmi.Checked){specdata.ApoMode.Mode = ApoScreenMode.三段半透明マスク;}
			if(radioButtonApoJ1.Checked) {specdata.ApoMode.Mode = ApoScreenMode.ベッセルマスク;}
			// nudJ1 is limited to 5..60 with no decimals, so the conversion yields that integer
			// unchanged.
			specdata.ベッセル引数 = System.Convert.ToInt32(this.nudJ1.Value);

			specdata.六角マスク = radioButtonHexMask.Checked;

			specdata.アンチジフラクションマスク = radioButtonADM.Checked;
			specdata.アンチジフラクションマスク口径 = (int)numericUpDownADMHole.Value;

			specdata.開口部を描画する = this.checkBox開口描画.Checked;

			// Called only after every field is written, so anything reacting to it sees the
			// complete new settings.
			specdata.CallDelegate();

			// Hidden, not closed, so the instance survives for reuse; Load fires only on the first
			// show, so callers must call OnLoaded to refresh a reshown dialog.
			this.Visible = false;
		}

		/// <summary>
		/// Copies specdata into the controls. Assigning a NumericUpDown Value outside its
		/// Minimum..Maximum throws, for example 口径 below 25 or 焦点距離 below 100. Setting 有効径 and 焦点距離
		/// fires their ValueChanged handlers, so the F-number labels are recomputed here.
		/// </summary>
		public void OnLoaded()
		{
			// Setting Checked raises checkBoxImageMode_CheckedChanged when the value changes,
			// which writes the same BitmapMode straight back.
			if(specdata.BitmapMode){
				checkBoxImageMode.Checked = true;
				numericUpDown有効径.Enabled = false;
			}else{
				checkBoxImageMode.Checked = false;
				numericUpDown有効径.Enabled = true;
			}

			numericUpDown有効径.Value = specdata.口径;
			numericUpDown副鏡径.Value = specdata.副鏡口径;
			numericUpDown焦点距離.Value = specdata.焦点距離;
			numericUpDownデフォーカス量.Value = (decimal)specdata.デフォーカス量;
			numericUpDown太さ.Value = specdata.脚の太さ;

			// A count outside 0..4 matches no case and leaves the previous radio selection and
			// panel visibility as they were.
			switch(specdata.脚の本数)
			{
				case 0:
					radioButtonNoArm.Checked = true;
					panel太さ.Visible = false;
					break;
				case 1:
					radioButtonArm1.Checked = true;
					panel太さ.Visible = true;
					break;
				case 2:
					radioButtonArm2.Checked = true;
					panel太さ.Visible = true;
					break;
				case 3:
					radioButtonArm3.Checked = true;
					panel太さ.Visible = true;
					break;
				case 4:
					radioButtonArm4.Checked = true;
					panel太さ.Visible = true;
					break;
			}//switch()

			// Each case sets both option panels explicitly rather than relying on the
			// CheckedChanged handlers, so exactly the matching panel is visible.
			switch(specdata.ApoMode.Mode)
			{
				case ApoScreenMode.全透過: //NO APODIZATION
					panelAmi.Visible = false;
					radioButtonApoNo.Checked = true;
					panelJ1.Visible = false;
					break;
				case ApoScreenMode.三段半透明マスク:
					panelAmi.Visible = true;
					radioButtonApoAmi.Checked = true;
					panelJ1.Visible = false;
					break;
				case ApoScreenMode.コサインマスク:
					panelAmi.Visible = false;
					radioButtonApoCos.Checked = true;
					panelJ1.Visible = false;
					break;
				case ApoScreenMode.ベッセルマスク:
					panelAmi.Visible = false;
					radioButtonApoJ1.Checked = true;
					panelJ1.Visible = true;
					break;
			}//switch()

			textBoxApo直径1.Text = specdata.網アポ直径1.ToString();
			textBoxApo直径2.Text = specdata.網アポ直径2.ToString();
			textBoxApo直径3.Text = specdata.網アポ直径3.ToString();
			textBoxApo透過率1.Text = specdata.透過率1.ToString();
			textBoxApo透過率2.Text = specdata.透過率2.ToString();
			textBoxApo透過率3.Text = specdata.透過率3.ToString();
			// Must lie within 5..60 or the assignment throws.
			nudJ1.Value = specdata.ベッセル引数 ;

			numericUpDownADMHole.Value = specdata.アンチジフラクションマスク口径;
			// panelADM starts visible from the designer, so its state is set here from the stored
			// flag.
			if(specdata.アンチジフラクションマスク)
				panelADM.Visible = true;
			else
				panelADM.Visible = false;

			checkBox開口描画.Checked = specdata.開口部を描画する;
		}

		private void SpecSetting_Load(object sender, System.EventArgs e)
		{
			OnLoaded();
		}

		/// <summary>
		/// Unlike the other settings, BitmapMode is stored in specdata at once rather than on OK.
		/// While it is set, the aperture diameter box is disabled.
		/// </summary>
		private void checkBoxImageMode_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBoxImageMode.Checked){
				numericUpDown有効径.Enabled = false;
			}else{
				numericUpDown有効径.Enabled = true;
			}
			specdata.BitmapMode = checkBoxImageMode.Checked;
		}

		private void radioButtonApoAmi_CheckedChanged(object sender, System.EventArgs e)
		{
			panelAmi.Visible = radioButtonApoAmi.Checked;
		}

		private void radioButtonNoArm_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the "none" button has this handler; moving between arm counts 1 to 4 leaves it
			// unchecked, so the thickness panel stays visible.
			panel太さ.Visible = !radioButtonNoArm.Checked;
		}

		private void radioButtonApoJ1_CheckedChanged(object sender, System.EventArgs e)
		{
			panelJ1.Visible = radioButtonApoJ1.Checked;
		}

		/// <summary>
		/// The F-number is focal length divided by aperture in decimal arithmetic; the aperture
		/// minimum of 25 rules out division by zero. The Airy diameter is 2.44 × 589.6/1000 × F in
		/// μm, the d-line wavelength per the label text. For example, 1000/100 shows "F10.00" and
		/// 2.44 × 0.5896 × 10 = 14.386 shows "14.4μm".
		/// </summary>
		private void F値表示()
		{
			this.labelF値.Text = "F" + (this.numericUpDown焦点距離.Value/this.numericUpDown有効径.Value).ToString("0.00");
			this.labelエアリー予定.Text = "無遮蔽のときのエアリーディスク直径(d線)=" +
				(2.44*589.6/1000.0*(double)this.numericUpDown焦点距離.Value/(double)this.numericUpDown有効径.Value).ToString("0.0")+"μm";
		}

		private void numericUpDown有効径_ValueChanged(object sender, System.EventArgs e)
		{
			F値表示();
		}

		private void numericUpDown焦点距離_ValueChanged(object sender, System.EventArgs e)
		{
			F値表示();
		}

		/// <summary>
		/// Shows the hole-diameter panel only while the anti-diffraction mask shape is selected.
		/// </summary>
		private void radioButtonADM_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonADM.Checked)
				panelADM.Visible = true;
			else
				panelADM.Visible = false;
		}

		private void checkBox開口描画_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking greys out the shape choices, but button1_Click still saves whichever
			// shape button is checked.
			groupBox開口形状.Enabled = checkBox開口描画.Checked;
		}
	}
}
