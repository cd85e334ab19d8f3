/*
 * Edits the settings of an ImageField through a dialog. ImageSetting_Load copies each setting from
 * imageFieldData into the controls. buttonOK_Click writes the controls back, hides the form and
 * then calls CallDelegate so listeners see the finished state. The caller must assign
 * imageFieldData before the form loads, because both handlers use it directly. The image is
 * resized only when the pixel size changes. The companion's magnitude is shown as an absolute
 * value but stored as a difference from the primary's magnitude.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace difr01
{
    /// <summary>
    /// ImageSetting の概要の説明です。
    /// </summary>
    public class ImageSetting : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown numericUpDownPixelSize;
        private System.Windows.Forms.RadioButton radioButtonMono;
        private System.Windows.Forms.RadioButton radioButtonColor;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.NumericUpDown numericUpDown増感;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButton対数;
        private System.Windows.Forms.RadioButton radioButtonリニア;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton radioButton集光力基準;
        private System.Windows.Forms.RadioButton radioButton最大輝度基準;
        private System.Windows.Forms.CheckBox checkBoxDoubleStar;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownMagD;
        private System.Windows.Forms.NumericUpDown numericUpDownMagD1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label離角;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panelDoubleStar;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
    private System.Windows.Forms.NumericUpDown numericUpDown離角;
    private System.Windows.Forms.NumericUpDown numericUpDown位置角;
    private System.Windows.Forms.ComboBox comboBox主星スペクトル型;
    private System.Windows.Forms.ComboBox comboBox伴星スペクトル型;
    private System.Windows.Forms.NumericUpDown numericUpDownPixelPitch;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.CheckBox checkBox1;

    /// <summary>
    /// Shared with the caller and read and written in place, with no copy taken. If it is null when
    /// Load fires, the first access throws.
    /// </summary>
    public ImageField imageFieldData;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only builds the controls. The values from imageFieldData are filled in later, in the
        /// Load handler.
        /// </summary>
        public ImageSetting()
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
            // True only on an explicit Dispose call. Then the designer container and the
            // components it holds are released; the finalizer path skips them.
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
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImageSetting));
      this.label1 = new System.Windows.Forms.Label();
      this.numericUpDownPixelSize = new System.Windows.Forms.NumericUpDown();
      this.label2 = new System.Windows.Forms.Label();
      this.buttonOK = new System.Windows.Forms.Button();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.radioButtonColor = new System.Windows.Forms.RadioButton();
      this.radioButtonMono = new System.Windows.Forms.RadioButton();
      this.numericUpDown増感 = new System.Windows.Forms.NumericUpDown();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.radioButton対数 = new System.Windows.Forms.RadioButton();
      this.radioButtonリニア = new System.Windows.Forms.RadioButton();
      this.groupBox4 = new System.Windows.Forms.GroupBox();
      this.radioButton最大輝度基準 = new System.Windows.Forms.RadioButton();
      this.radioButton集光力基準 = new System.Windows.Forms.RadioButton();
      this.checkBoxDoubleStar = new System.Windows.Forms.CheckBox();
      this.numericUpDown離角 = new System.Windows.Forms.NumericUpDown();
      this.label6 = new System.Windows.Forms.Label();
      this.label離角 = new System.Windows.Forms.Label();
      this.numericUpDownMagD = new System.Windows.Forms.NumericUpDown();
      this.label8 = new System.Windows.Forms.Label();
      this.numericUpDown位置角 = new System.Windows.Forms.NumericUpDown();
      this.label7 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.comboBox主星スペクトル型 = new System.Windows.Forms.ComboBox();
      this.comboBox伴星スペクトル型 = new System.Windows.Forms.ComboBox();
      this.label10 = new System.Windows.Forms.Label();
      this.panelDoubleStar = new System.Windows.Forms.Panel();
      this.checkBox1 = new System.Windows.Forms.CheckBox();
      this.label16 = new System.Windows.Forms.Label();
      this.numericUpDownMagD1 = new System.Windows.Forms.NumericUpDown();
      this.label13 = new System.Windows.Forms.Label();
      this.label12 = new System.Windows.Forms.Label();
      this.label11 = new System.Windows.Forms.Label();
      this.numericUpDownPixelPitch = new System.Windows.Forms.NumericUpDown();
      this.label14 = new System.Windows.Forms.Label();
      this.label15 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPixelSize)).BeginInit();
      this.groupBox2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown増感)).BeginInit();
      this.groupBox3.SuspendLayout();
      this.groupBox4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown離角)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMagD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown位置角)).BeginInit();
      this.panelDoubleStar.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMagD1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPixelPitch)).BeginInit();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 12);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(64, 16);
      this.label1.TabIndex = 0;
      this.label1.Text = "像面サイズ";
      // 
      // numericUpDownPixelSize
      // 
      this.numericUpDownPixelSize.Location = new System.Drawing.Point(72, 8);
      this.numericUpDownPixelSize.Maximum = new System.Decimal(new int[] {
                                                                            300,
                                                                            0,
                                                                            0,
                                                                            0});
      this.numericUpDownPixelSize.Minimum = new System.Decimal(new int[] {
                                                                            16,
                                                                            0,
                                                                            0,
                                                                            0});
      this.numericUpDownPixelSize.Name = "numericUpDownPixelSize";
      this.numericUpDownPixelSize.Size = new System.Drawing.Size(48, 19);
      this.numericUpDownPixelSize.TabIndex = 1;
      this.numericUpDownPixelSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.numericUpDownPixelSize.Value = new System.Decimal(new int[] {
                                                                         100,
                                                                         0,
                                                                         0,
                                                                         0});
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(124, 12);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(32, 16);
      this.label2.TabIndex = 2;
      this.label2.Text = "pixel";
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
      this.buttonOK.Location = new System.Drawing.Point(396, 240);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(80, 24);
      this.buttonOK.TabIndex = 3;
      this.buttonOK.Text = "OK";
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.radioButtonColor);
      this.groupBox2.Controls.Add(this.radioButtonMono);
      this.groupBox2.Location = new System.Drawing.Point(12, 80);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(208, 60);
      this.groupBox2.TabIndex = 5;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "カラーモード";
      // 
      // radioButtonColor
      // 
      this.radioButtonColor.Location = new System.Drawing.Point(12, 36);
      this.radioButtonColor.Name = "radioButtonColor";
      this.radioButtonColor.Size = new System.Drawing.Size(148, 16);
      this.radioButtonColor.TabIndex = 1;
      this.radioButtonColor.Text = "カラー(440/520/600nm)";
      // 
      // radioButtonMono
      // 
      this.radioButtonMono.Checked = true;
      this.radioButtonMono.Location = new System.Drawing.Point(12, 16);
      this.radioButtonMono.Name = "radioButtonMono";
      this.radioButtonMono.Size = new System.Drawing.Size(128, 16);
      this.radioButtonMono.TabIndex = 0;
      this.radioButtonMono.TabStop = true;
      this.radioButtonMono.Text = "単色(d線：589.6nm)";
      // 
      // numericUpDown増感
      // 
      this.numericUpDown増感.Increment = new System.Decimal(new int[] {
                                                                        50,
                                                                        0,
                                                                        0,
                                                                        0});
      this.numericUpDown増感.Location = new System.Drawing.Point(60, 220);
      this.numericUpDown増感.Maximum = new System.Decimal(new int[] {
                                                                      1250000,
                                                                      0,
                                                                      0,
                                                                      0});
      this.numericUpDown増感.Minimum = new System.Decimal(new int[] {
                                                                      25,
                                                                      0,
                                                                      0,
                                                                      0});
      this.numericUpDown増感.Name = "numericUpDown増感";
      this.numericUpDown増感.Size = new System.Drawing.Size(68, 19);
      this.numericUpDown増感.TabIndex = 6;
      this.numericUpDown増感.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.numericUpDown増感.Value = new System.Decimal(new int[] {
                                                                    100,
                                                                    0,
                                                                    0,
                                                                    0});
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(24, 224);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(32, 16);
      this.label3.TabIndex = 7;
      this.label3.Text = "増感";
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(136, 224);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(16, 16);
      this.label4.TabIndex = 8;
      this.label4.Text = "%";
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(20, 32);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(280, 16);
      this.label5.TabIndex = 9;
      this.label5.Text = "※像面サイズを変更すると、画像データはクリアされます。";
      // 
      // groupBox3
      // 
      this.groupBox3.Controls.Add(this.radioButton対数);
      this.groupBox3.Controls.Add(this.radioButtonリニア);
      this.groupBox3.Location = new System.Drawing.Point(128, 148);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(92, 64);
      this.groupBox3.TabIndex = 10;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "表示スケール";
      // 
      // radioButton対数
      // 
      this.radioButton対数.Location = new System.Drawing.Point(8, 40);
      this.radioButton対数.Name = "radioButton対数";
      this.radioButton対数.Size = new System.Drawing.Size(64, 16);
      this.radioButton対数.TabIndex = 1;
      this.radioButton対数.Text = "平方根";
      // 
      // radioButtonリニア
      // 
      this.radioButtonリニア.Checked = true;
      this.radioButtonリニア.Location = new System.Drawing.Point(8, 16);
      this.radioButtonリニア.Name = "radioButtonリニア";
      this.radioButtonリニア.Size = new System.Drawing.Size(64, 20);
      this.radioButtonリニア.TabIndex = 0;
      this.radioButtonリニア.TabStop = true;
      this.radioButtonリニア.Text = "リニア";
      // 
      // groupBox4
      // 
      this.groupBox4.Controls.Add(this.radioButton最大輝度基準);
      this.groupBox4.Controls.Add(this.radioButton集光力基準);
      this.groupBox4.Location = new System.Drawing.Point(12, 148);
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.Size = new System.Drawing.Size(112, 64);
      this.groupBox4.TabIndex = 11;
      this.groupBox4.TabStop = false;
      this.groupBox4.Text = "図の正規化";
      // 
      // radioButton最大輝度基準
      // 
      this.radioButton最大輝度基準.Location = new System.Drawing.Point(8, 40);
      this.radioButton最大輝度基準.Name = "radioButton最大輝度基準";
      this.radioButton最大輝度基準.Size = new System.Drawing.Size(100, 20);
      this.radioButton最大輝度基準.TabIndex = 1;
      this.radioButton最大輝度基準.Text = "最大輝度基準";
      // 
      // radioButton集光力基準
      // 
      this.radioButton集光力基準.Checked = true;
      this.radioButton集光力基準.Location = new System.Drawing.Point(8, 20);
      this.radioButton集光力基準.Name = "radioButton集光力基準";
      this.radioButton集光力基準.Size = new System.Drawing.Size(100, 16);
      this.radioButton集光力基準.TabIndex = 0;
      this.radioButton集光力基準.TabStop = true;
      this.radioButton集光力基準.Text = "集光力基準";
      // 
      // checkBoxDoubleStar
      // 
      this.checkBoxDoubleStar.Location = new System.Drawing.Point(228, 64);
      this.checkBoxDoubleStar.Name = "checkBoxDoubleStar";
      this.checkBoxDoubleStar.Size = new System.Drawing.Size(92, 20);
      this.checkBoxDoubleStar.TabIndex = 12;
      this.checkBoxDoubleStar.Text = "二重星描画";
      this.checkBoxDoubleStar.CheckedChanged += new System.EventHandler(this.checkBoxDoubleStar_CheckedChanged);
      // 
      // numericUpDown離角
      // 
      this.numericUpDown離角.DecimalPlaces = 1;
      this.numericUpDown離角.Location = new System.Drawing.Point(48, 76);
      this.numericUpDown離角.Maximum = new System.Decimal(new int[] {
                                                                      60,
                                                                      0,
                                                                      0,
                                                                      0});
      this.numericUpDown離角.Name = "numericUpDown離角";
      this.numericUpDown離角.Size = new System.Drawing.Size(48, 19);
      this.numericUpDown離角.TabIndex = 13;
      this.numericUpDown離角.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.numericUpDown離角.ValueChanged += new System.EventHandler(this.numericUpDownDistance_ValueChanged);
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(4, 76);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(32, 16);
      this.label6.TabIndex = 14;
      this.label6.Text = "離角";
      this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label離角
      // 
      this.label離角.Location = new System.Drawing.Point(100, 76);
      this.label離角.Name = "label離角";
      this.label離角.Size = new System.Drawing.Size(24, 16);
      this.label離角.TabIndex = 15;
      this.label離角.Text = "秒";
      this.label離角.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numericUpDownMagD
      // 
      this.numericUpDownMagD.DecimalPlaces = 2;
      this.numericUpDownMagD.Increment = new System.Decimal(new int[] {
                                                                        25,
                                                                        0,
                                                                        0,
                                                                        131072});
      this.numericUpDownMagD.Location = new System.Drawing.Point(40, 48);
      this.numericUpDownMagD.Maximum = new System.Decimal(new int[] {
                                                                      10,
                                                                      0,
                                                                      0,
                                                                      0});
      this.numericUpDownMagD.Name = "numericUpDownMagD";
      this.numericUpDownMagD.Size = new System.Drawing.Size(48, 19);
      this.numericUpDownMagD.TabIndex = 16;
      this.numericUpDownMagD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point(48, 4);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(32, 16);
      this.label8.TabIndex = 17;
      this.label8.Text = "等級";
      this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numericUpDown位置角
      // 
      this.numericUpDown位置角.Increment = new System.Decimal(new int[] {
                                                                          5,
                                                                          0,
                                                                          0,
                                                                          0});
      this.numericUpDown位置角.Location = new System.Drawing.Point(48, 100);
      this.numericUpDown位置角.Maximum = new System.Decimal(new int[] {
                                                                       359,
                                                                       0,
                                                                       0,
                                                                       0});
      this.numericUpDown位置角.Name = "numericUpDown位置角";
      this.numericUpDown位置角.Size = new System.Drawing.Size(48, 19);
      this.numericUpDown位置角.TabIndex = 18;
      this.numericUpDown位置角.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(100, 100);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(24, 16);
      this.label7.TabIndex = 19;
      this.label7.Text = "度";
      this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label9
      // 
      this.label9.Location = new System.Drawing.Point(4, 100);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(44, 16);
      this.label9.TabIndex = 20;
      this.label9.Text = "位置角";
      this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // comboBox主星スペクトル型
      // 
      this.comboBox主星スペクトル型.Items.AddRange(new object[] {
                                                                   "O5(45000K)",
                                                                   "B0(29000K)",
                                                                   "B5(15000K)",
                                                                   "A0( 9600K)",
                                                                   "A5( 8300K)",
                                                                   "F0( 7200K)",
                                                                   "F5( 6600K)",
                                                                   "G0( 6000K)",
                                                                   "G5( 5600K)",
                                                                   "K0( 5300K)",
                                                                   "K5( 4400K)",
                                                                   "M0( 3900K)",
                                                                   "M5( 3300K)"});
      this.comboBox主星スペクトル型.Location = new System.Drawing.Point(128, 24);
      this.comboBox主星スペクトル型.MaxDropDownItems = 15;
      this.comboBox主星スペクトル型.Name = "comboBox主星スペクトル型";
      this.comboBox主星スペクトル型.Size = new System.Drawing.Size(88, 20);
      this.comboBox主星スペクトル型.TabIndex = 21;
      this.comboBox主星スペクトル型.Text = "G5( 5600K)";
      // 
      // comboBox伴星スペクトル型
      // 
      this.comboBox伴星スペクトル型.Items.AddRange(new object[] {
                                                                   "O5(45000K)",
                                                                   "B0(29000K)",
                                                                   "B5(15000K)",
                                                                   "A0( 9600K)",
                                                                   "A5( 8300K)",
                                                                   "F0( 7200K)",
                                                                   "F5( 6600K)",
                                                                   "G0( 6000K)",
                                                                   "G5( 5600K)",
                                                                   "K0( 5300K)",
                                                                   "K5( 4400K)",
                                                                   "M0( 3900K)",
                                                                   "M5( 3300K)"});
      this.comboBox伴星スペクトル型.Location = new System.Drawing.Point(128, 48);
      this.comboBox伴星スペクトル型.MaxDropDownItems = 15;
      this.comboBox伴星スペクトル型.Name = "comboBox伴星スペクトル型";
      this.comboBox伴星スペクトル型.Size = new System.Drawing.Size(88, 20);
      this.comboBox伴星スペクトル型.TabIndex = 22;
      this.comboBox伴星スペクトル型.Text = "G5( 5600K)";
      // 
      // label10
      // 
      this.label10.Location = new System.Drawing.Point(132, 4);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(76, 16);
      this.label10.TabIndex = 23;
      this.label10.Text = "スペクトル型";
      // 
      // panelDoubleStar
      // 
      this.panelDoubleStar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelDoubleStar.Controls.Add(this.checkBox1);
      this.panelDoubleStar.Controls.Add(this.label16);
      this.panelDoubleStar.Controls.Add(this.numericUpDownMagD1);
      this.panelDoubleStar.Controls.Add(this.label13);
      this.panelDoubleStar.Controls.Add(this.label12);
      this.panelDoubleStar.Controls.Add(this.label11);
      this.panelDoubleStar.Controls.Add(this.numericUpDown離角);
      this.panelDoubleStar.Controls.Add(this.label7);
      this.panelDoubleStar.Controls.Add(this.label10);
      this.panelDoubleStar.Controls.Add(this.comboBox伴星スペクトル型);
      this.panelDoubleStar.Controls.Add(this.comboBox主星スペクトル型);
      this.panelDoubleStar.Controls.Add(this.label6);
      this.panelDoubleStar.Controls.Add(this.label離角);
      this.panelDoubleStar.Controls.Add(this.label9);
      this.panelDoubleStar.Controls.Add(this.label8);
      this.panelDoubleStar.Controls.Add(this.numericUpDown位置角);
      this.panelDoubleStar.Controls.Add(this.numericUpDownMagD);
      this.panelDoubleStar.Enabled = false;
      this.panelDoubleStar.Location = new System.Drawing.Point(228, 84);
      this.panelDoubleStar.Name = "panelDoubleStar";
      this.panelDoubleStar.Size = new System.Drawing.Size(248, 148);
      this.panelDoubleStar.TabIndex = 24;
      // 
      // checkBox1
      // 
      this.checkBox1.Checked = true;
      this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBox1.Location = new System.Drawing.Point(8, 124);
      this.checkBox1.Name = "checkBox1";
      this.checkBox1.Size = new System.Drawing.Size(152, 16);
      this.checkBox1.TabIndex = 29;
      this.checkBox1.Text = "主星光度で正規化する";
      // 
      // label16
      // 
      this.label16.Location = new System.Drawing.Point(88, 48);
      this.label16.Name = "label16";
      this.label16.Size = new System.Drawing.Size(36, 16);
      this.label16.TabIndex = 28;
      this.label16.Text = "等級";
      this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numericUpDownMagD1
      // 
      this.numericUpDownMagD1.DecimalPlaces = 2;
      this.numericUpDownMagD1.Increment = new System.Decimal(new int[] {
                                                                         25,
                                                                         0,
                                                                         0,
                                                                         131072});
      this.numericUpDownMagD1.Location = new System.Drawing.Point(40, 24);
      this.numericUpDownMagD1.Maximum = new System.Decimal(new int[] {
                                                                       10,
                                                                       0,
                                                                       0,
                                                                       0});
      this.numericUpDownMagD1.Name = "numericUpDownMagD1";
      this.numericUpDownMagD1.Size = new System.Drawing.Size(48, 19);
      this.numericUpDownMagD1.TabIndex = 27;
      this.numericUpDownMagD1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // label13
      // 
      this.label13.Location = new System.Drawing.Point(88, 24);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(36, 16);
      this.label13.TabIndex = 26;
      this.label13.Text = "等級";
      this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label12
      // 
      this.label12.Location = new System.Drawing.Point(4, 48);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(32, 14);
      this.label12.TabIndex = 25;
      this.label12.Text = "伴星";
      this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label11
      // 
      this.label11.Location = new System.Drawing.Point(4, 24);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(32, 14);
      this.label11.TabIndex = 24;
      this.label11.Text = "主星";
      this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numericUpDownPixelPitch
      // 
      this.numericUpDownPixelPitch.DecimalPlaces = 1;
      this.numericUpDownPixelPitch.Location = new System.Drawing.Point(72, 52);
      this.numericUpDownPixelPitch.Maximum = new System.Decimal(new int[] {
                                                                            25,
                                                                            0,
                                                                            0,
                                                                            0});
      this.numericUpDownPixelPitch.Minimum = new System.Decimal(new int[] {
                                                                            1,
                                                                            0,
                                                                            0,
                                                                            65536});
      this.numericUpDownPixelPitch.Name = "numericUpDownPixelPitch";
      this.numericUpDownPixelPitch.Size = new System.Drawing.Size(56, 19);
      this.numericUpDownPixelPitch.TabIndex = 25;
      this.numericUpDownPixelPitch.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.numericUpDownPixelPitch.Value = new System.Decimal(new int[] {
                                                                          1,
                                                                          0,
                                                                          0,
                                                                          0});
      // 
      // label14
      // 
      this.label14.Location = new System.Drawing.Point(12, 56);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(60, 16);
      this.label14.TabIndex = 26;
      this.label14.Text = "画素ピッチ";
      // 
      // label15
      // 
      this.label15.Location = new System.Drawing.Point(132, 56);
      this.label15.Name = "label15";
      this.label15.Size = new System.Drawing.Size(60, 16);
      this.label15.TabIndex = 27;
      this.label15.Text = "μm/pixel";
      // 
      // ImageSetting
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
      this.ClientSize = new System.Drawing.Size(488, 274);
      this.ControlBox = false;
      this.Controls.Add(this.label15);
      this.Controls.Add(this.label14);
      this.Controls.Add(this.numericUpDownPixelPitch);
      this.Controls.Add(this.panelDoubleStar);
      this.Controls.Add(this.groupBox4);
      this.Controls.Add(this.groupBox3);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.numericUpDown増感);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.numericUpDownPixelSize);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.checkBoxDoubleStar);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "ImageSetting";
      this.Text = "像面の設定";
      this.Load += new System.EventHandler(this.ImageSetting_Load);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPixelSize)).EndInit();
      this.groupBox2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown増感)).EndInit();
      this.groupBox3.ResumeLayout(false);
      this.groupBox4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown離角)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMagD)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown位置角)).EndInit();
      this.panelDoubleStar.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMagD1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPixelPitch)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

        /// <summary>
        /// Each NumericUpDown.Value assignment below throws ArgumentOutOfRangeException if the
        /// stored value lies outside that control's designer range. For example, a Height of 400 is
        /// above the maximum of 300, and a 離角 above 60 is out of range.
        /// </summary>
        private void ImageSetting_Load(object sender, System.EventArgs e)
        {
            //０．像面のスペックをセット
            radioButtonMono.Text = "単色(d線：" + 589.6.ToString("0.0") + "nm)";
            numericUpDownPixelSize.Value = imageFieldData.Height;
            // Sensitivity is stored as a fraction and shown as a percent, so 1.5 appears as 150.
            // Values above 12500 exceed the control maximum of 1250000.
            numericUpDown増感.Value = Convert.ToDecimal(imageFieldData.感度 * 100.0);
            if (imageFieldData.ColorMode == ImageField.cColorMode)
            {
                radioButtonColor.Checked = true;
            }
            else
            {
                radioButtonMono.Checked = true;
            }
            // Only the value 1 selects the linear button. Any other value selects the second
            // button, which is labelled as square root. 正規化モード below follows the same 1-or-other
            // pattern.
            if (imageFieldData.描画モード == 1)
            {
                radioButtonリニア.Checked = true;
            }
            else
            {
                radioButton対数.Checked = true;
            }
            if (imageFieldData.正規化モード == 1)
            {
                radioButton集光力基準.Checked = true;
            }
            else
            {
                radioButton最大輝度基準.Checked = true;
            }
            checkBoxDoubleStar.Checked = imageFieldData.二重星描画;
            numericUpDown離角.Value = Convert.ToDecimal(imageFieldData.離角);
            numericUpDown位置角.Value = Convert.ToDecimal(imageFieldData.位置角);
            numericUpDownMagD1.Value = Convert.ToDecimal(imageFieldData.主星等級);
            // Shows the companion's absolute magnitude: a primary of 2.0 and a difference of 1.5
            // display as 3.5. A sum above 10 or below 0 exceeds the control's range.
            numericUpDownMagD.Value = Convert.ToDecimal(imageFieldData.主星等級 + imageFieldData.等級差);
            comboBox主星スペクトル型.Text = imageFieldData.主星スペクトル型;
            comboBox伴星スペクトル型.Text = imageFieldData.伴星スペクトル型;
            numericUpDownPixelPitch.Value = Convert.ToDecimal(imageFieldData.画素ピッチ);
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Resizing is skipped when the size is unchanged, because the dialog's note says a
            // size change clears the image data.
            if (imageFieldData.Height != Convert.ToInt32(numericUpDownPixelSize.Value))
            {
                imageFieldData.resize(Convert.ToInt32(numericUpDownPixelSize.Value));
            }
            // Converts the percent back to a fraction, so 250 becomes 2.5.
            imageFieldData.感度 = Convert.ToDouble(numericUpDown増感.Value) / 100.0;
            if (radioButtonColor.Checked)
            {
                imageFieldData.ColorMode = ImageField.cColorMode;
            }
            else
            {
                imageFieldData.ColorMode = ImageField.cMonoMode;
            }
            // The modes are written back as 1 or 2, matching the test for 1 made on load.
            if (radioButtonリニア.Checked)
            {
                imageFieldData.描画モード = 1;
            }
            else
            {
                imageFieldData.描画モード = 2;
            }
            if (radioButton集光力基準.Checked)
            {
                imageFieldData.正規化モード = 1;
            }
            else
            {
                imageFieldData.正規化モード = 2;
            }
            imageFieldData.二重星描画 = checkBoxDoubleStar.Checked;
            imageFieldData.離角 = Convert.ToDouble(numericUpDown離角.Value);
            imageFieldData.位置角 = Convert.ToDouble(numericUpDown位置角.Value);
            imageFieldData.主星等級 = Convert.ToDouble(numericUpDownMagD1.Value);
            // Recomputes the difference from the two absolute values, for example 3.5 - 2.0 = 1.5.
            // Both controls allow 0 to 10, so the difference can be negative.
            imageFieldData.等級差 = Convert.ToDouble(numericUpDownMagD.Value - numericUpDownMagD1.Value);
            imageFieldData.主星スペクトル型 = comboBox主星スペクトル型.Text;
            imageFieldData.伴星スペクトル型 = comboBox伴星スペクトル型.Text;
            imageFieldData.画素ピッチ = Convert.ToDouble(numericUpDownPixelPitch.Value);
            // The form is hidden, not closed, so the instance and its controls stay alive.
            // CallDelegate comes last so it sees every field already written.
            Visible = false;
            imageFieldData.CallDelegate();
        }

        private void 離角設定()
        {
        }

        private void numericUpDownDistance_ValueChanged(object sender, System.EventArgs e)
        {
            離角設定();
        }

        private void checkBoxDoubleStar_CheckedChanged(object sender, System.EventArgs e)
        {
            // The panel starts disabled in the designer. When Load sets the checkbox to true, this
            // handler fires and enables the panel.
            panelDoubleStar.Enabled = (checkBoxDoubleStar.Checked);
        }
    }
}
