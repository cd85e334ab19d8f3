/*
 * Runs one diffraction calculation for a shared Spec1 and ImageField pair and shows the results in
 * a window. On load it binds the spec, image and phase setting forms to mySpecdata, myImageField
 * and the phase map, then creates four DifrCalc workers. CalcStart interleaves image rows over
 * one, two or four threads, chosen by DifrCalc.プロセッサの数, and gives each extra worker its own
 * ImageField copy. Workers report through ResultCallback1..4, which run on the UI thread. When
 * every Processing flag is false, onCalcEnd merges the copies, redraws and performs any pending
 * save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;

namespace difr01 {
	public class difrprj : System.Windows.Forms.Form {
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem計算開始;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.PictureBox pictureBox3;
		/// <summary>
		/// Its imageFieldData is the same instance as myImageField, and repaint may replace both
		/// together.
		/// </summary>
		private difr01.ImageSetting MyImageSettingForm;
		private difr01.PhaseSetting MyPhaseSettingForm;
		/// <summary>
		/// One thread per active worker; OnClosing refuses to close while any of them is alive.
		/// </summary>
		private System.Threading.Thread myCalcThread1;
		private System.Threading.Thread myCalcThread2;
		private System.Threading.Thread myCalcThread3;
		private System.Threading.Thread myCalcThread4;
		/// <summary>
		/// Must be assigned before the form loads, because difrprj_Load reads its id and phase map.
		/// </summary>
		public difr01.Spec1 mySpecdata;
		/// <summary>
		/// myImageField is written by worker 1 and is the merge target; the three Back fields are
		/// separate copies written by workers 2 to 4.
		/// </summary>
		public difr01.ImageField myImageField,
			myImageField_Back2,
			myImageField_Back3,
			myImageField_Back4;
		/// <summary>
		/// CalcStart sets these true, and the abort button or a worker's finish callback clears
		/// them. Each progress callback returns its flag to its worker.
		/// </summary>
		public bool
			Processing1,
			Processing2,
			Processing3,
			Processing4;
		/// <summary>
		/// All four workers are created even when fewer threads run, so the load-level handlers can
		/// set waitMsec on each one.
		/// </summary>
		private difr01.DifrCalc
			myDifrCalc1,
			myDifrCalc2,
			myDifrCalc3,
			myDifrCalc4;
		/// <summary>
		/// Chooses between the image view (true) and the console list view (false) in
		/// ImageField結果表示.
		/// </summary>
		public bool ShowImage;
		public string saveFileName;
		public int saveFileType; // 1:bitmap 2:csv
		/// <summary>
		/// Set when a save is requested before a calculation has finished; onCalcEnd performs that
		/// save and clears the flag.
		/// </summary>
		public bool ファイル保存の予約あり;
		/// <summary>
		/// False from load and during a run, true after onCalcEnd; decides whether a save happens
		/// now or is deferred.
		/// </summary>
		private bool 計算完了;
		/// <summary>
		/// The constructor resets this, so it must be set after construction and before Load for
		/// the run to start automatically.
		/// </summary>
		public bool AutoStart;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.SaveFileDialog saveFileDialogTextFile;
		private System.Windows.Forms.SaveFileDialog saveFileDialogImageFile;
		private System.Windows.Forms.ContextMenu contextMenu開口部;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.MenuItem menuItem20;
		private System.Windows.Forms.ContextMenu contextMenu像面;
		private System.Windows.Forms.MenuItem menuItem21;
		private System.Windows.Forms.MenuItem menuItem22;
		private System.Windows.Forms.MenuItem menuItem23;
		private System.Windows.Forms.MenuItem menuItem24;
		private System.Windows.Forms.MenuItem menuItem25;
		private System.Windows.Forms.MenuItem menuItem26;
		private System.Windows.Forms.MenuItem menuItem27;
		private System.Windows.Forms.MenuItem menuItem28;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.ProgressBar progressBar2;
		private System.Windows.Forms.ProgressBar progressBar3;
		private System.Windows.Forms.ProgressBar progressBar4;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.ListBox listBoxScreen;
		private System.Windows.Forms.TextBox textBoxCommandLine;
		private System.Windows.Forms.Button buttonEnter;
		private System.Windows.Forms.MenuItem menuItem30;
		private System.Windows.Forms.MenuItem menuItem波面誤差設定;
		private System.Windows.Forms.ContextMenu contextMenu波面誤差;
		private System.Windows.Forms.ComboBox comboBoxCommand;
		private System.Windows.Forms.Label labelEQ;
		private System.Windows.Forms.MenuItem menuItemコンソール;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem標準画面;
		private System.Windows.Forms.MenuItem menuItemLoadLevel;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.MenuItem menuItemLoadLow;
		private System.Windows.Forms.MenuItem menuItemLoadMid;
		private System.Windows.Forms.MenuItem menuItemLoadHigh;
		private System.Windows.Forms.Panel panelData;
		private System.Windows.Forms.TextBox textBox第一極大強度;
		private System.Windows.Forms.TextBox textBoxエアリーディスクサイズ;
		private System.Windows.Forms.TextBox textBox第二極大強度;
		private System.Windows.Forms.TextBox textBox幾何透過率;
		private difr01.SpecSetting MySpecSettingForm;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Resets the auto-start and pending-save flags and writes header lines to the console
		/// list.
		/// </summary>
		public difrprj() {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			this.AutoStart = false;
			this.ファイル保存の予約あり = false;

			listBoxScreen.Items.Add("difr Version 2.0");
			listBoxScreen.Items.Add("Copyright(C) K.Sample 2004 ");

			writeln("OK.");
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポークトに必要なメソッドです。
		/// このメソッドの中身はコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(difrprj));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.contextMenu開口部 = new System.Windows.Forms.ContextMenu();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuItem19 = new System.Windows.Forms.MenuItem();
            this.menuItem20 = new System.Windows.Forms.MenuItem();
            this.menuItem21 = new System.Windows.Forms.MenuItem();
            this.menuItem22 = new System.Windows.Forms.MenuItem();
            this.menuItem23 = new System.Windows.Forms.MenuItem();
            this.menuItem24 = new System.Windows.Forms.MenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.contextMenu像面 = new System.Windows.Forms.ContextMenu();
            this.menuItem25 = new System.Windows.Forms.MenuItem();
            this.menuItem26 = new System.Windows.Forms.MenuItem();
            this.menuItem27 = new System.Windows.Forms.MenuItem();
            this.menuItem28 = new System.Windows.Forms.MenuItem();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem計算開始 = new System.Windows.Forms.MenuItem();
            this.menuItemLoadLevel = new System.Windows.Forms.MenuItem();
            this.menuItemLoadHigh = new System.Windows.Forms.MenuItem();
            this.menuItemLoadMid = new System.Windows.Forms.MenuItem();
            this.menuItemLoadLow = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem波面誤差設定 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.menuItem15 = new System.Windows.Forms.MenuItem();
            this.menuItem16 = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.menuItem標準画面 = new System.Windows.Forms.MenuItem();
            this.menuItemコンソール = new System.Windows.Forms.MenuItem();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.buttonClose = new System.Windows.Forms.Button();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.saveFileDialogTextFile = new System.Windows.Forms.SaveFileDialog();
            this.saveFileDialogImageFile = new System.Windows.Forms.SaveFileDialog();
            this.progressBar3 = new System.Windows.Forms.ProgressBar();
            this.progressBar4 = new System.Windows.Forms.ProgressBar();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.contextMenu波面誤差 = new System.Windows.Forms.ContextMenu();
            this.menuItem30 = new System.Windows.Forms.MenuItem();
            this.listBoxScreen = new System.Windows.Forms.ListBox();
            this.textBoxCommandLine = new System.Windows.Forms.TextBox();
            this.buttonEnter = new System.Windows.Forms.Button();
            this.comboBoxCommand = new System.Windows.Forms.ComboBox();
            this.labelEQ = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.panelData = new System.Windows.Forms.Panel();
            this.textBox幾何透過率 = new System.Windows.Forms.TextBox();
            this.textBoxエアリーディスクサイズ = new System.Windows.Forms.TextBox();
            this.textBox第二極大強度 = new System.Windows.Forms.TextBox();
            this.textBox第一極大強度 = new System.Windows.Forms.TextBox();
            this.panelData.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.ContextMenu = this.contextMenu開口部;
            this.pictureBox1.Location = new System.Drawing.Point(8, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(84, 88);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // contextMenu開口部
            // 
            this.contextMenu開口部.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem18,
            this.menuItem19,
            this.menuItem22});
            // 
            // menuItem18
            // 
            this.menuItem18.Index = 0;
            this.menuItem18.Text = "設定(口径・焦点距離)(&D)";
            this.menuItem18.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem19
            // 
            this.menuItem19.Index = 1;
            this.menuItem19.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem20,
            this.menuItem21});
            this.menuItem19.Text = "開く(&O)";
            // 
            // menuItem20
            // 
            this.menuItem20.Index = 0;
            this.menuItem20.Text = "画像ファイル(I)";
            this.menuItem20.Click += new System.EventHandler(this.menuItem9_Click);
            // 
            // menuItem21
            // 
            this.menuItem21.Index = 1;
            this.menuItem21.Text = "スクリーンファイル(&S)";
            this.menuItem21.Click += new System.EventHandler(this.menuItem10_Click);
            // 
            // menuItem22
            // 
            this.menuItem22.Index = 2;
            this.menuItem22.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem23,
            this.menuItem24});
            this.menuItem22.Text = "名前を付けて保存(&S)";
            // 
            // menuItem23
            // 
            this.menuItem23.Index = 0;
            this.menuItem23.Text = "画像ファイル(&I)";
            this.menuItem23.Click += new System.EventHandler(this.menuItem6_Click_1);
            // 
            // menuItem24
            // 
            this.menuItem24.Index = 1;
            this.menuItem24.Text = "スクリーンファイル(&S)";
            this.menuItem24.Click += new System.EventHandler(this.menuItem14_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(24, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(548, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "label2";
            // 
            // pictureBox2
            // 
            this.pictureBox2.ContextMenu = this.contextMenu像面;
            this.pictureBox2.Location = new System.Drawing.Point(100, 24);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(84, 88);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // contextMenu像面
            // 
            this.contextMenu像面.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem25,
            this.menuItem26});
            // 
            // menuItem25
            // 
            this.menuItem25.Index = 0;
            this.menuItem25.Text = "設定(サイズ・感度)(&E)";
            this.menuItem25.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem26
            // 
            this.menuItem26.Index = 1;
            this.menuItem26.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem27,
            this.menuItem28});
            this.menuItem26.Text = "名前を付けて保存(&S)";
            // 
            // menuItem27
            // 
            this.menuItem27.Index = 0;
            this.menuItem27.Text = "画像ファイル(&I)";
            this.menuItem27.Click += new System.EventHandler(this.menuItem16_Click);
            // 
            // menuItem28
            // 
            this.menuItem28.Index = 1;
            this.menuItem28.Text = "CSVファイル(&C)";
            this.menuItem28.Click += new System.EventHandler(this.menuItem17_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Location = new System.Drawing.Point(4, 308);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 24);
            this.button1.TabIndex = 4;
            this.button1.Text = "計算開始";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(4, 336);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 32);
            this.label1.TabIndex = 5;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button2.Location = new System.Drawing.Point(92, 308);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(80, 24);
            this.button2.TabIndex = 5;
            this.button2.Text = "中止";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem2,
            this.menuItem3,
            this.menuItem17});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem計算開始,
            this.menuItemLoadLevel,
            this.menuItem8,
            this.menuItem13});
            this.menuItem1.Text = "計算(&C)";
            // 
            // menuItem計算開始
            // 
            this.menuItem計算開始.Index = 0;
            this.menuItem計算開始.Text = "開始(&S)";
            this.menuItem計算開始.Click += new System.EventHandler(this.button1_Click);
            // 
            // menuItemLoadLevel
            // 
            this.menuItemLoadLevel.Index = 1;
            this.menuItemLoadLevel.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemLoadHigh,
            this.menuItemLoadMid,
            this.menuItemLoadLow});
            this.menuItemLoadLevel.Text = "CPU負荷(&L)";
            // 
            // menuItemLoadHigh
            // 
            this.menuItemLoadHigh.Checked = true;
            this.menuItemLoadHigh.Index = 0;
            this.menuItemLoadHigh.Text = "(&D)高(Non wait)";
            this.menuItemLoadHigh.Click += new System.EventHandler(this.menuItemLoadHigh_Click);
            // 
            // menuItemLoadMid
            // 
            this.menuItemLoadMid.Index = 1;
            this.menuItemLoadMid.Text = "(&S)中(1ms wait)";
            this.menuItemLoadMid.Click += new System.EventHandler(this.menuItemLoadMid_Click);
            // 
            // menuItemLoadLow
            // 
            this.menuItemLoadLow.Index = 2;
            this.menuItemLoadLow.Text = "(&L)低(4ms wait)";
            this.menuItemLoadLow.Click += new System.EventHandler(this.menuItemLoadLow_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 2;
            this.menuItem8.Text = "-";
            // 
            // menuItem13
            // 
            this.menuItem13.Index = 3;
            this.menuItem13.Text = "中止(A)";
            this.menuItem13.Click += new System.EventHandler(this.button2_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem4,
            this.menuItem波面誤差設定,
            this.menuItem5,
            this.menuItem9});
            this.menuItem2.Text = "開口部(&D)";
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 0;
            this.menuItem4.Text = "設定(口径・焦点距離)(&D)";
            this.menuItem4.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem波面誤差設定
            // 
            this.menuItem波面誤差設定.Index = 1;
            this.menuItem波面誤差設定.Text = "設定(波面誤差)(&P)";
            this.menuItem波面誤差設定.Click += new System.EventHandler(this.menuItem波面誤差設定_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 2;
            this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem6,
            this.menuItem7});
            this.menuItem5.Text = "開く(&O)";
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 0;
            this.menuItem6.Text = "画像ファイル(I)";
            this.menuItem6.Click += new System.EventHandler(this.menuItem9_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 1;
            this.menuItem7.Text = "スクリーンファイル(&S)";
            this.menuItem7.Click += new System.EventHandler(this.menuItem10_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 3;
            this.menuItem9.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem10,
            this.menuItem11});
            this.menuItem9.Text = "名前を付けて保存(&S)";
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 0;
            this.menuItem10.Text = "画像ファイル(&I)";
            this.menuItem10.Click += new System.EventHandler(this.menuItem6_Click_1);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 1;
            this.menuItem11.Text = "スクリーンファイル(&S)";
            this.menuItem11.Click += new System.EventHandler(this.menuItem14_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem12,
            this.menuItem14});
            this.menuItem3.Text = "像面(&I)";
            // 
            // menuItem12
            // 
            this.menuItem12.Index = 0;
            this.menuItem12.Text = "設定(サイズ・感度)(&E)";
            this.menuItem12.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem14
            // 
            this.menuItem14.Index = 1;
            this.menuItem14.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem15,
            this.menuItem16});
            this.menuItem14.Text = "名前を付けて保存(&S)";
            // 
            // menuItem15
            // 
            this.menuItem15.Index = 0;
            this.menuItem15.Text = "画像ファイル(&I)";
            this.menuItem15.Click += new System.EventHandler(this.menuItem16_Click);
            // 
            // menuItem16
            // 
            this.menuItem16.Index = 1;
            this.menuItem16.Text = "CSVファイル(&C)";
            this.menuItem16.Click += new System.EventHandler(this.menuItem17_Click);
            // 
            // menuItem17
            // 
            this.menuItem17.Index = 3;
            this.menuItem17.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem標準画面,
            this.menuItemコンソール});
            this.menuItem17.Text = "表示(&V)";
            // 
            // menuItem標準画面
            // 
            this.menuItem標準画面.Index = 0;
            this.menuItem標準画面.Text = "標準(&S)";
            this.menuItem標準画面.Click += new System.EventHandler(this.menuItem標準画面_Click);
            // 
            // menuItemコンソール
            // 
            this.menuItemコンソール.Index = 1;
            this.menuItemコンソール.Text = "コンソールモード(&C)";
            this.menuItemコンソール.Click += new System.EventHandler(this.menuItemコンソール_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(52, 336);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(520, 8);
            this.progressBar1.TabIndex = 7;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(488, 308);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(80, 24);
            this.buttonClose.TabIndex = 6;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox3.Location = new System.Drawing.Point(192, 24);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(100, 140);
            this.pictureBox3.TabIndex = 9;
            this.pictureBox3.TabStop = false;
            // 
            // progressBar2
            // 
            this.progressBar2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar2.Location = new System.Drawing.Point(52, 344);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(520, 8);
            this.progressBar2.TabIndex = 12;
            // 
            // progressBar3
            // 
            this.progressBar3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar3.Location = new System.Drawing.Point(52, 352);
            this.progressBar3.Name = "progressBar3";
            this.progressBar3.Size = new System.Drawing.Size(520, 8);
            this.progressBar3.TabIndex = 21;
            // 
            // progressBar4
            // 
            this.progressBar4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar4.Location = new System.Drawing.Point(52, 360);
            this.progressBar4.Name = "progressBar4";
            this.progressBar4.Size = new System.Drawing.Size(520, 8);
            this.progressBar4.TabIndex = 22;
            // 
            // pictureBox4
            // 
            this.pictureBox4.ContextMenu = this.contextMenu波面誤差;
            this.pictureBox4.Location = new System.Drawing.Point(8, 116);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(84, 88);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 23;
            this.pictureBox4.TabStop = false;
            // 
            // contextMenu波面誤差
            // 
            this.contextMenu波面誤差.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem30});
            // 
            // menuItem30
            // 
            this.menuItem30.Index = 0;
            this.menuItem30.Text = "設定(波面誤差)(&S)";
            this.menuItem30.Click += new System.EventHandler(this.menuItem波面誤差設定_Click);
            // 
            // listBoxScreen
            // 
            this.listBoxScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxScreen.ItemHeight = 12;
            this.listBoxScreen.Location = new System.Drawing.Point(4, 20);
            this.listBoxScreen.Name = "listBoxScreen";
            this.listBoxScreen.Size = new System.Drawing.Size(568, 256);
            this.listBoxScreen.TabIndex = 1;
            this.listBoxScreen.Visible = false;
            // 
            // textBoxCommandLine
            // 
            this.textBoxCommandLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCommandLine.Location = new System.Drawing.Point(172, 284);
            this.textBoxCommandLine.Name = "textBoxCommandLine";
            this.textBoxCommandLine.Size = new System.Drawing.Size(336, 19);
            this.textBoxCommandLine.TabIndex = 3;
            this.textBoxCommandLine.Text = "";
            // 
            // buttonEnter
            // 
            this.buttonEnter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEnter.Location = new System.Drawing.Point(512, 284);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Size = new System.Drawing.Size(60, 20);
            this.buttonEnter.TabIndex = 26;
            this.buttonEnter.Text = "Enter";
            this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
            // 
            // comboBoxCommand
            // 
            this.comboBoxCommand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBoxCommand.Location = new System.Drawing.Point(4, 284);
            this.comboBoxCommand.Name = "comboBoxCommand";
            this.comboBoxCommand.Size = new System.Drawing.Size(152, 20);
            this.comboBoxCommand.TabIndex = 2;
            // 
            // labelEQ
            // 
            this.labelEQ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelEQ.Location = new System.Drawing.Point(156, 288);
            this.labelEQ.Name = "labelEQ";
            this.labelEQ.Size = new System.Drawing.Size(12, 16);
            this.labelEQ.TabIndex = 28;
            this.labelEQ.Text = "=";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(4, 4);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(16, 16);
            this.button3.TabIndex = 0;
            // 
            // panelData
            // 
            this.panelData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelData.Controls.Add(this.textBox幾何透過率);
            this.panelData.Controls.Add(this.textBoxエアリーディスクサイズ);
            this.panelData.Controls.Add(this.textBox第二極大強度);
            this.panelData.Controls.Add(this.textBox第一極大強度);
            this.panelData.Location = new System.Drawing.Point(300, 24);
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(168, 136);
            this.panelData.TabIndex = 30;
            // 
            // textBox幾何透過率
            // 
            this.textBox幾何透過率.Location = new System.Drawing.Point(4, 64);
            this.textBox幾何透過率.Name = "textBox幾何透過率";
            this.textBox幾何透過率.Size = new System.Drawing.Size(155, 19);
            this.textBox幾何透過率.TabIndex = 16;
            this.textBox幾何透過率.Text = "幾何透過率";
            // 
            // textBoxエアリーディスクサイズ
            // 
            this.textBoxエアリーディスクサイズ.Location = new System.Drawing.Point(4, 44);
            this.textBoxエアリーディスクサイズ.Name = "textBoxエアリーディスクサイズ";
            this.textBoxエアリーディスクサイズ.Size = new System.Drawing.Size(156, 19);
            this.textBoxエアリーディスクサイズ.TabIndex = 15;
            this.textBoxエアリーディスクサイズ.Text = "エアリーディスクサイズ";
            // 
            // textBox第二極大強度
            // 
            this.textBox第二極大強度.Location = new System.Drawing.Point(4, 24);
            this.textBox第二極大強度.Name = "textBox第二極大強度";
            this.textBox第二極大強度.Size = new System.Drawing.Size(156, 19);
            this.textBox第二極大強度.TabIndex = 14;
            this.textBox第二極大強度.Text = "第二極大";
            // 
            // textBox第一極大強度
            // 
            this.textBox第一極大強度.Location = new System.Drawing.Point(4, 4);
            this.textBox第一極大強度.Name = "textBox第一極大強度";
            this.textBox第一極大強度.Size = new System.Drawing.Size(156, 19);
            this.textBox第一極大強度.TabIndex = 13;
            this.textBox第一極大強度.Text = "第一極大";
            // 
            // difrprj
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(576, 373);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.labelEQ);
            this.Controls.Add(this.comboBoxCommand);
            this.Controls.Add(this.buttonEnter);
            this.Controls.Add(this.textBoxCommandLine);
            this.Controls.Add(this.listBoxScreen);
            this.Controls.Add(this.progressBar4);
            this.Controls.Add(this.progressBar3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.panelData);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "difrprj";
            this.Text = "difrprj";
            this.Load += new System.EventHandler(this.difrprj_Load);
            this.panelData.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void difrprj_Load(object sender, System.EventArgs e) {
			// The title and the thread names all use mySpecdata.id to tell several calculation
			// windows apart.
			this.Text = "計算" + mySpecdata.id.ToString();

			計算完了 = false;

			// The setting forms must exist before repaint, because repaint reads
			// MyImageSettingForm.imageFieldData.
			MySpecSettingForm = new SpecSetting();
			MySpecSettingForm.specdata = this.mySpecdata;

			MyImageSettingForm = new ImageSetting();
			MyImageSettingForm.imageFieldData = this.myImageField;

			MyPhaseSettingForm = new PhaseSetting();
			MyPhaseSettingForm.phasedata = this.mySpecdata.位相差マップ;

			repaint();

			Processing1 = false;
			Processing2 = false;
			Processing3 = false;
			Processing4 = false;

			// Workers get constructor argument 1 when ColorMode equals cColorMode, otherwise 2;
			// all four use the same value.
			if (MyImageSettingForm.imageFieldData.ColorMode == ImageField.cColorMode) {
				myDifrCalc1 = new DifrCalc(1, new FCallback(ResultCallback1));
				myDifrCalc2 = new DifrCalc(1, new FCallback(ResultCallback2));
				myDifrCalc3 = new DifrCalc(1, new FCallback(ResultCallback3));
				myDifrCalc4 = new DifrCalc(1, new FCallback(ResultCallback4));
			} else {
				myDifrCalc1 = new DifrCalc(2, new FCallback(ResultCallback1));
				myDifrCalc2 = new DifrCalc(2, new FCallback(ResultCallback2));
				myDifrCalc3 = new DifrCalc(2, new FCallback(ResultCallback3));
				myDifrCalc4 = new DifrCalc(2, new FCallback(ResultCallback4));

			}

			// Waits 100 ms, applies the medium load level (1 ms wait on each worker), then starts.
			// This must come after the workers are created, because the load handler writes their
			// waitMsec.
			if (AutoStart) {
				sender = 1;
				e = System.EventArgs.Empty;

				System.Threading.Thread.Sleep(100);

				menuItemLoadMid_Click(sender, e);
				CalcStart();
			}
		}

		/// <summary>
		/// Base-2 logarithm: 8 gives 3, and 1 gives 0. Zero gives negative infinity and negative
		/// input gives NaN.
		/// </summary>
		private double EVCv(double data) {
			return Math.Log(data) / Math.Log(2);
		}
		/// <summary>
		/// Logarithm base 2.511886: 100 gives about 5, because 2.511886 to the fifth power is about
		/// 100.
		/// </summary>
		private double MagCv(double data) {
			return Math.Log(data) / Math.Log(2.511886);
		}
		/// <summary>
		/// Prefixes the local long-time string. DoEvents lets the list repaint right away, but it
		/// also lets other queued UI events run inside this call.
		/// </summary>
		private void writeln(string linedata) {
			listBoxScreen.Items.Add(DateTime.Now.ToString("T") + " " + linedata);
			Application.DoEvents();
		}
		/// <summary>
		/// Rebuilds the shared state before any display or calculation.
		/// </summary>
		public void repaint() {
			label2.Text = "口径=" +
				mySpecdata.口径 + " 中央遮蔽=" + mySpecdata.副鏡口径 +
				" 焦点距離=" + mySpecdata.焦点距離 + " ピント=" +
				mySpecdata.デフォーカス量.ToString("0.00");

			// When the image is not held, a fresh ImageField is copied from the current one. Both
			// fields then point at it, so the setting form and the calculation share one instance.
			if (MyImageSettingForm.imageFieldData.isImageHolded == false) {
				ImageField newField = new ImageField(MyImageSettingForm.imageFieldData);
				myImageField = newField;
				MyImageSettingForm.imageFieldData = newField;    // 同一インスタンスを使用
			}

			// The radius is half the aperture; an aperture of 200 gives 100.
			myImageField.対象口径の半径 = mySpecdata.口径 / 2d;
			myImageField.対象望遠鏡の焦点距離 = mySpecdata.焦点距離;
			
			// Spec, image field and phase map are each redrawn before their bitmaps are shown.
			mySpecdata.repaint();
            myImageField.repaint();
			mySpecdata.位相差マップ.repaint();

			ImageField結果表示();

		} 

		/// <summary>
		/// The image view sizes each picture box to its bitmap and lays them out left to right. For
		/// example, if box 1 sits at Left 8 and is 100 wide, box 2 starts at 118, and box 3 at
		/// 8+100+width2+20.
		/// </summary>
		private void ImageField結果表示() {
			if (ShowImage) {
                pictureBox1.Image = mySpecdata.開口イメージ;
                pictureBox2.Image = myImageField.像面イメージ;
				pictureBox3.Image = myImageField.断面グラフ;
				pictureBox4.Image = mySpecdata.位相差マップ.位相差イメージ;

                pictureBox1.Width = mySpecdata.開口イメージ.Width;
                pictureBox1.Height = mySpecdata.開口イメージ.Height;

                pictureBox2.Left = pictureBox1.Left + pictureBox1.Width + 10;
                pictureBox2.Width = myImageField.像面イメージ.Width;
                pictureBox2.Height = myImageField.像面イメージ.Height;

                pictureBox3.Left = pictureBox1.Left + pictureBox1.Width + pictureBox2.Width + 20;
                pictureBox3.Width = myImageField.断面グラフ.Width;
                pictureBox3.Height = 256;

                pictureBox4.Left = pictureBox1.Left;
                pictureBox4.Top = pictureBox1.Top + pictureBox1.Height + 10;
                
                pictureBox4.Width = mySpecdata.開口イメージ.Width;
                pictureBox4.Height = mySpecdata.開口イメージ.Height;

                panelData.Left = pictureBox3.Left + pictureBox3.Width + 10;

                listBoxScreen.Visible = false;
                textBoxCommandLine.Visible = false;
                buttonEnter.Visible = false;
                labelEQ.Visible = false;
                comboBoxCommand.Visible = false;

				textBox第一極大強度.Text = "第一極大=" + myImageField.測定値_第一極大.ToString("0.0000");
				textBox第二極大強度.Text = "第二極大=" + myImageField.測定値_第二極大.ToString("0.0000");
				textBoxエアリーディスクサイズ.Text = "エアリーディスク直径=" + myImageField.測定値_エアリーディスク直径.ToString() + "μm";
				// The measured value is a fraction shown as a percentage: 0.8 becomes "80.00%".
				textBox幾何透過率.Text = "幾何透過率=" + (mySpecdata.幾何透過率測定() * 100).ToString("0.00") + "%";
			} else {
				// The console view shows 10x10 placeholders in fixed boxes. With box 1 at Left 8,
				// box 2 sits at 68, box 3 at 128 and the panel at 188.
				pictureBox1.Image = new Bitmap(10, 10);
				pictureBox2.Image = new Bitmap(10, 10);
				pictureBox3.Image = new Bitmap(10, 10);
				pictureBox4.Image = new Bitmap(10, 10);

                pictureBox1.Width = 50;
                pictureBox1.Height = 50;

                pictureBox2.Left = pictureBox1.Left + pictureBox1.Width + 10;
                pictureBox2.Width = 50;
                pictureBox2.Height = 50;

                pictureBox3.Left = pictureBox1.Left + pictureBox1.Width + pictureBox2.Width + 20;
                pictureBox3.Width = 50;
                pictureBox3.Height = 100;

                pictureBox4.Left = pictureBox1.Left;
                pictureBox4.Top = pictureBox1.Top + pictureBox1.Height + 10;
                pictureBox4.Width = 50;
                pictureBox4.Height = 50;

                panelData.Left = pictureBox3.Left + pictureBox3.Width + 10;

                listBoxScreen.Visible = true;
                textBoxCommandLine.Visible = true;
                buttonEnter.Visible = true;
                labelEQ.Visible = true;
                comboBoxCommand.Visible = true;

				textBox第一極大強度.Text = "";
				textBox第二極大強度.Text = "";
				textBoxエアリーディスクサイズ.Text = "";
				textBox幾何透過率.Text = "";
			}

		}

		/// <summary>
		/// Moves focus to the abort button and disables start, standard view and close; onCalcEnd
		/// turns them back on through コントロール使用可.
		/// </summary>
		private void コントロール使用不可() {
			button2.Select();

			button1.Enabled = false;
			menuItem計算開始.Enabled = false;
			menuItem標準画面.Enabled = false;
			buttonClose.Enabled = false;
		}

		private void コントロール使用可() {
			button1.Enabled = true;
			menuItem計算開始.Enabled = true;
			menuItem標準画面.Enabled = true;
			buttonClose.Enabled = true;
		}

		private void CalcStart() {
			// repaint may replace myImageField, so it runs first. Progress maxima and the worker
			// copies then come from the current field.
			repaint();

			コントロール使用不可();
			計算完了 = false;

			// プログレスのリセット
			progressBar1.Maximum = myImageField.Height;
			progressBar2.Maximum = myImageField.Height;
			progressBar3.Maximum = myImageField.Height;
			progressBar4.Maximum = myImageField.Height;
			progressBar1.Value = 0;
			progressBar2.Value = 0;
			progressBar3.Value = 0;
			progressBar4.Value = 0;

			// With N threads, worker k gets StartLine k-1 and StepLine N. With four threads,
			// worker 1 takes rows 0, 4, 8 and so on, and worker 2 takes rows 1, 5, 9.
			if (DifrCalc.プロセッサの数 == 4) {
				myCalcThread1 = new System.Threading.Thread(new System.Threading.ThreadStart(myDifrCalc1.calc));
				myCalcThread1.Name = "Process#" + mySpecdata.id.ToString() + ":" + "1";
				writeln("スレッド 1 開始しました。");

				myCalcThread2 = new System.Threading.Thread(new System.Threading.ThreadStart(myDifrCalc2.calc));
				myCalcThread2.Name = "Process#" + mySpecdata.id.ToString() + ":" + "2";
				writeln("スレッド 2 開始しました。");

				myCalcThread3 = new System.Threading.Thread(new System.Threading.ThreadStart(myDifrCalc3.calc));
				myCalcThread3.Name = "Process#" + mySpecdata.id.ToString() + ":" + "3";
				writeln("スレッド 3 開始しました。");

				myCalcThread4 = new System.Threading.Thread(new System.Threading.ThreadStart(myDifrCalc4.calc));
				myCalcThread4.Name = "Process#" + mySpecdata.id.ToString() + ":" + "4";
				writeln("スレッド 4 開始しました。");

				myDifrCalc1.mySpecdata = mySpecdata;
				myDifrCalc1.myImageField = myImageField;

				// Each extra worker writes into its own copy; onCalcEnd folds the copies back with
				// the same start and step.
				myImageField_Back2 = new ImageField(myImageField);
				myDifrCalc2.mySpecdata = mySpecdata;
				myDifrCalc2.myImageField = myImageField_Back2;

				myImageField_Back3 = new ImageField(myImageField);
				myDifrCalc3.mySpecdata = mySpecdata;
				myDifrCalc3.myImageField = myImageField_Back3;

				myImageField_Back4 = new ImageField(myImageField);
				myDifrCalc4.mySpecdata = mySpecdata;
				myDifrCalc4.myImageField = myImageField_Back4;

				myDifrCalc1.StartLine = 0;
				myDifrCalc1.StepLine = 4;

				myDifrCalc2.StartLine = 1;
				myDifrCalc2.StepLine = 4;

				myDifrCalc3.StartLine = 2;
				myDifrCalc3.StepLine = 4;

				myDifrCalc4.StartLine = 3;
				myDifrCalc4.StepLine = 4;

				Processing1 = true;
				Processing2 = true;
				Processing3 = true;
				Processing4 = true;

				// Threads start only after every worker field and flag is set, because the workers
				// read them once running.
				myCalcThread1.Start();
				myCalcThread2.Start();
				myCalcThread3.Start();
				myCalcThread4.Start();

			}else if(DifrCalc.プロセッサの数 == 2){
				myCalcThread1 = new System.Threading.Thread(new System.Threading.ThreadStart(myDifrCalc1.calc));
				myCalcThread1.Name = "Process#" + mySpecdata.id.ToString() + ":" + "1";
				writeln("スレッド 1 開始しました。");

				myCalcThread2 = new System.Threading.Thread(new System.Threading.ThreadStart(myDifrCalc2.calc));
				myCalcThread2.Name = "Process#" + mySpecdata.id.ToString() + ":" + "2";
				writeln("スレッド 2 開始しました。");

				myDifrCalc1.mySpecdata = mySpecdata;
				myDifrCalc1.myImageField = myImageField;

				myImageField_Back2 = new ImageField(myImageField);
				myDifrCalc2.mySpecdata = mySpecdata;
				myDifrCalc2.myImageField = myImageField_Back2;

				myDifrCalc1.StartLine = 0;
				myDifrCalc1.StepLine = 2;

				myDifrCalc2.StartLine = 1;
				myDifrCalc2.StepLine = 2;

				Processing1 = true;
				Processing2 = true;
				myCalcThread1.Start();
				myCalcThread2.Start();
			} else {
				myCalcThread1 = new System.Threading.Thread(new System.Threading.ThreadStart(myDifrCalc1.calc));
				myCalcThread1.Name = "Process#" + mySpecdata.id.ToString();
				writeln("スレッド 1 開始しました。");

				myDifrCalc1.mySpecdata = mySpecdata;
				myDifrCalc1.myImageField = myImageField;
				myDifrCalc1.StartLine = 0;
				myDifrCalc1.StepLine = 1;

				Processing1 = true;
				myCalcThread1.Start();
			}
			this.Text = "計算" + mySpecdata.id.ToString() + "-計算中...";
			label1.Text = "計算中";
		}

		private void button1_Click(object sender, System.EventArgs e) {
			CalcStart();
		}

		protected override void OnClosing(CancelEventArgs e) {
			// Any live worker thread cancels the close, whether it was requested by the close
			// button or the window frame.
			foreach (Thread 計算 in new Thread[] {myCalcThread1, myCalcThread2, myCalcThread3, myCalcThread4}) {
				if (計算 != null && 計算.IsAlive) e.Cancel = true;	// 計算中は閉じない（閉じるボタンと同じ）
			}
			base.OnClosing(e);
		}

		/// <summary>
		/// Only clears the flags. Each worker sees false on its next progress callback, and the
		/// finish path still runs through the -1 callback.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e) {
			Processing1 = false;
			Processing2 = false;
			Processing3 = false;
			Processing4 = false;
		}

		/// <summary>
		/// Runs on the UI thread from a finish callback. The merge arguments (copy, start, step)
		/// match the worker's StartLine and StepLine, for example (Back3, 2, 4).
		/// </summary>
		private void onCalcEnd() {
			if (DifrCalc.プロセッサの数 == 4) {
				myImageField.merge(myImageField_Back2, 1, 4);
				myImageField.merge(myImageField_Back3, 2, 4);
				myImageField.merge(myImageField_Back4, 3, 4);
			} else if (DifrCalc.プロセッサの数 == 2) {
				myImageField.merge(myImageField_Back2, 1, 2);
			}

			writeln("計算が終了しました。");

			myImageField.repaint();
			ImageField結果表示();

			コントロール使用可();

			計算完了 = true;

			// Saves from MyImageSettingForm.imageFieldData, which repaint keeps as the same
			// instance as myImageField. A saveFileType other than 1 or 2 saves nothing but still
			// clears the flag.
			if (ファイル保存の予約あり) {
				if (this.saveFileType == 1) {
					this.MyImageSettingForm.imageFieldData.SaveImage(this.saveFileName);
					writeln(saveFileName + "＞保存しました。");
				} else if (this.saveFileType == 2) {
					this.MyImageSettingForm.imageFieldData.SaveCsvFile(this.saveFileName);
					writeln(saveFileName + "＞保存しました。");
				}
				ファイル保存の予約あり = false;
			}

			label1.Text = "完了";
			this.Text = "計算" + mySpecdata.id.ToString() + "-完了";
		}

		/// <summary>
		/// Invoke moves the call onto the UI thread and blocks the worker until it returns. A
		/// lineCount of -1 marks the worker as finished; any other value must lie between 0 and the
		/// Height set as Maximum in CalcStart.
		/// </summary>
		public bool ResultCallback1(int lineCount) {
			if (InvokeRequired) return (bool)Invoke(new FCallback(ResultCallback1), lineCount);	// 画面の更新は画面のスレッドで
			if (lineCount == -1) {
				Processing1 = false;
				progressBar1.Value = progressBar1.Maximum;
				writeln("スレッド 1 終了しました。");

				// Only the last worker to finish finds every flag false and triggers onCalcEnd.
				if (Processing1 == false &&
					Processing2 == false &&
					Processing3 == false &&
					Processing4 == false) {
					onCalcEnd();
				}
				return true;
			}

			progressBar1.Value = lineCount;
			// Returns false after an abort, which is how the worker learns to stop.
			return Processing1;
		}
		/// <summary>
		/// Same protocol as ResultCallback1, for worker 2, progressBar2 and Processing2.
		/// </summary>
		public bool ResultCallback2(int lineCount) {
			if (InvokeRequired) return (bool)Invoke(new FCallback(ResultCallback2), lineCount);	// 画面の更新は画面のスレッドで
			if (lineCount == -1) {
				Processing2 = false;
				progressBar2.Value = progressBar2.Maximum;
				writeln("スレッド 2 終了しました。");

				if (Processing1 == false &&
					Processing2 == false &&
					Processing3 == false &&
					Processing4 == false) {
					onCalcEnd();
				}
				return true;
			}

			progressBar2.Value = lineCount;
			return Processing2;
		}

		/// <summary>
		/// Same protocol as ResultCallback1, for worker 3, progressBar3 and Processing3.
		/// </summary>
		public bool ResultCallback3(int lineCount) {
			if (InvokeRequired) return (bool)Invoke(new FCallback(ResultCallback3), lineCount);	// 画面の更新は画面のスレッドで
			if (lineCount == -1) {
				Processing3 = false;
				progressBar3.Value = progressBar3.Maximum;
				writeln("スレッド 3 終了しました。");

				if (Processing1 == false &&
					Processing2 == false &&
					Processing3 == false &&
					Processing4 == false) {
					onCalcEnd();
				}
				return true;
			}

			progressBar3.Value = lineCount;
			return Processing3;
		}

		/// <summary>
		/// Same protocol as ResultCallback1, for worker 4, progressBar4 and Processing4.
		/// </summary>
		public bool ResultCallback4(int lineCount) {
			if (InvokeRequired) return (bool)Invoke(new FCallback(ResultCallback4), lineCount);	// 画面の更新は画面のスレッドで
			if (lineCount == -1) {
				Processing4 = false;
				progressBar4.Value = progressBar4.Maximum;
				writeln("スレッド 4 終了しました。");

				if (Processing1 == false &&
					Processing2 == false &&
					Processing3 == false &&
					Processing4 == false) {
					onCalcEnd();
				}
				return true;
			}

			progressBar4.Value = lineCount;
			return Processing4;
		}
		/// <summary>
		/// Shared by the main menu and the aperture context menu. It registers repaint as the
		/// spec's callback before showing the form, then calls OnLoaded.
		/// </summary>
		private void menuItem3_Click(object sender, System.EventArgs e) {
			this.MySpecSettingForm.specdata.SetDelegate(new repaintCallback(this.repaint));

			this.MySpecSettingForm.Show();
			this.MySpecSettingForm.OnLoaded();
		}

		private void menuItem4_Click(object sender, System.EventArgs e) {

		}

		private void menuItem6_Click(object sender, System.EventArgs e) {
			repaint();
		}

		/// <summary>
		/// The filter list comes from the spec itself; after loading, repaint rebuilds the images.
		/// </summary>
		private void menuItem9_Click(object sender, System.EventArgs e) {
			openFileDialog1.DefaultExt = "bmp";
			openFileDialog1.Multiselect = false;
			openFileDialog1.Filter = this.MySpecSettingForm.specdata.LoadImageExtList();
			if (openFileDialog1.ShowDialog() == DialogResult.OK) {
				MySpecSettingForm.specdata.LoadImage(openFileDialog1.FileName);
				repaint();
			}
		}

		private void buttonClose_Click(object sender, System.EventArgs e) {
			Close();
		}

		/// <summary>
		/// Reads a screen file into the spec and logs before and after, then redraws.
		/// </summary>
		private void menuItem10_Click(object sender, System.EventArgs e) {
			openFileDialog1.DefaultExt = "txt";
			openFileDialog1.Filter =
				"テキストファイル (*.TXT)|*.txt|" +
				"コンマ区切りテキスト (*.CSV)|*.csv";

			if (openFileDialog1.ShowDialog() == DialogResult.OK) {
				if (openFileDialog1.FileNames.Length > 0) {
					writeln(openFileDialog1.FileName + "＞スクリーンファイルを読み込み中...");
					MySpecSettingForm.specdata.LoadScreenFile(openFileDialog1.FileName);
					writeln("完了しました。");
					repaint();
				}
			}

		}

		/// <summary>
		/// Registers repaint on the image field before showing its setting form.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e) {
			this.MyImageSettingForm.imageFieldData.SetDelegate(new repaintCallback(this.repaint));
			this.MyImageSettingForm.Show();
		}

		/// <summary>
		/// Saves the spec's aperture image, not the calculated image field.
		/// </summary>
		private void menuItem6_Click_1(object sender, System.EventArgs e) {
			this.saveFileDialogImageFile.DefaultExt = "bmp";
			this.saveFileDialogImageFile.Filter =
				this.MySpecSettingForm.specdata.SaveImageExtList();

			if (this.saveFileDialogImageFile.ShowDialog() == DialogResult.OK) {
				if (this.saveFileDialogImageFile.FileName.Length > 0) {
					this.MySpecSettingForm.specdata.SaveImage(this.saveFileDialogImageFile.FileName);
					writeln(saveFileDialogImageFile.FileName + "＞開口イメージを保存しました。");
				}
			}
		}

		/// <summary>
		/// Writes the spec's screen data in the chosen text format.
		/// </summary>
		private void menuItem14_Click(object sender, System.EventArgs e) {
			this.saveFileDialogTextFile.DefaultExt = "csv";
			this.saveFileDialogTextFile.Filter =
				"テキストファイル (*.TXT)|*.txt|" +
				"コンマ区切りテキスト (*.CSV)|*.csv";

			if (this.saveFileDialogTextFile.ShowDialog() == DialogResult.OK) {
				if (this.saveFileDialogTextFile.FileName.Length > 0) {
					this.MySpecSettingForm.specdata.SaveScreenFile(this.saveFileDialogTextFile.FileName);
					writeln(saveFileDialogTextFile.FileName + "＞スクリーンファイルを保存しました。");
				}
			}
		}

		/// <summary>
		/// Names of one character or less are ignored; the actual save is decided in 保存ファイル名の設定.
		/// </summary>
		private void menuItem16_Click(object sender, System.EventArgs e) {
			this.saveFileDialogImageFile.DefaultExt = "bmp";
			this.saveFileDialogImageFile.Filter =
				this.MyImageSettingForm.imageFieldData.SaveImageExtList();

			if (this.saveFileDialogImageFile.ShowDialog() == DialogResult.OK) {
				if (this.saveFileDialogImageFile.FileName.Length > 1) {
					保存ファイル名の設定(this.saveFileDialogImageFile.FileName);
				}
			}
		}
		/// <summary>
		/// Public so that it can also be called from outside the form. 計算完了 stays false until the
		/// first run completes, so a save requested before any calculation waits for the next
		/// completion.
		/// </summary>
		public void 保存ファイル名の設定(string filename) {
			this.saveFileName = filename;
			this.saveFileType = 1;

			if (計算完了) {
				this.MyImageSettingForm.imageFieldData.SaveImage(saveFileName);
				writeln(saveFileName + "＞保存しました。");
				ファイル保存の予約あり = false;
			} else {
				ファイル保存の予約あり = true;
				writeln(saveFileName + "＞ファイルの保存が保留されました。");
			}
		}


		/// <summary>
		/// Same immediate-or-deferred rule as 保存ファイル名の設定, but with type 2, so onCalcEnd writes a
		/// CSV file.
		/// </summary>
		private void menuItem17_Click(object sender, System.EventArgs e) {
			this.saveFileDialogTextFile.DefaultExt = "csv";
			this.saveFileDialogTextFile.Filter =
				"コンマ区切りテキスト (*.CSV)|*.csv|" +
				"テキストファイル (*.TXT)|*.txt";

			if (this.saveFileDialogTextFile.ShowDialog() == DialogResult.OK) {
				if (this.saveFileDialogTextFile.FileName.Length > 1) {
					this.saveFileName = this.saveFileDialogTextFile.FileName;
					this.saveFileType = 2;

					if (計算完了) {
						this.MyImageSettingForm.imageFieldData.SaveCsvFile(saveFileName);
						writeln(saveFileName + "＞保存しました。");
						ファイル保存の予約あり = false;
					} else {
						ファイル保存の予約あり = true;
						writeln(saveFileName + "＞ファイルの保存が保留されました。");
					}
				}
			}
		}

		/// <summary>
		/// Echoes any non-empty input to the console, reports that no command is accepted, and
		/// clears the box.
		/// </summary>
		private void buttonEnter_Click(object sender, System.EventArgs e) {

			if (textBoxCommandLine.Text != "") {
				writeln(textBoxCommandLine.Text);
				writeln("コマンドエラー　　(現在、コマンドは何も使えません。)");
				textBoxCommandLine.Text = "";
			}
		}

		/// <summary>
		/// Registers repaint on the phase map, then shows its setting form.
		/// </summary>
		private void menuItem波面誤差設定_Click(object sender, System.EventArgs e) {
			MyPhaseSettingForm.phasedata.SetDelegate(new repaintCallback(repaint));
			MyPhaseSettingForm.Show();
		}

		/// <summary>
		/// Switches to the console list view; repaint applies the change through ImageField結果表示.
		/// </summary>
		private void menuItemコンソール_Click(object sender, System.EventArgs e) {
			this.ShowImage = false;
			repaint();
		}

		private void menuItem標準画面_Click(object sender, System.EventArgs e) {
			this.ShowImage = true;
			repaint();
		}

		/// <summary>
		/// The three load levels set waitMsec to 0, 1 or 4 on every worker. They require the
		/// workers created in difrprj_Load, and the check marks stay exclusive.
		/// </summary>
		private void menuItemLoadHigh_Click(object sender, System.EventArgs e) {
			this.menuItemLoadHigh.Checked = true;
			this.menuItemLoadMid.Checked = false;
			this.menuItemLoadLow.Checked = false;

			myDifrCalc1.waitMsec = 0;
			myDifrCalc2.waitMsec = 0;
			myDifrCalc3.waitMsec = 0;
			myDifrCalc4.waitMsec = 0;

		}

		/// <summary>
		/// Medium level, 1 ms, is also the level the auto-start path applies.
		/// </summary>
		private void menuItemLoadMid_Click(object sender, System.EventArgs e) {
			this.menuItemLoadHigh.Checked = false;
			this.menuItemLoadMid.Checked = true;
			this.menuItemLoadLow.Checked = false;

			myDifrCalc1.waitMsec = 1;
			myDifrCalc2.waitMsec = 1;
			myDifrCalc3.waitMsec = 1;
			myDifrCalc4.waitMsec = 1;
		}

		/// <summary>
		/// Low level sets a 4 ms wait on every worker.
		/// </summary>
		private void menuItemLoadLow_Click(object sender, System.EventArgs e) {
			this.menuItemLoadHigh.Checked = false;
			this.menuItemLoadMid.Checked = false;
			this.menuItemLoadLow.Checked = true;

			myDifrCalc1.waitMsec = 4;
			myDifrCalc2.waitMsec = 4;
			myDifrCalc3.waitMsec = 4;
			myDifrCalc4.waitMsec = 4;
		}
	}
}
