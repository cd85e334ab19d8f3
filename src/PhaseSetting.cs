/*
 * Dialog that edits the parabola coefficient of a shared Spec2 object. The caller assigns
 * phasedata before the form loads. Load copies the coefficient into the spin box, and OK writes it
 * back, hides the form and calls CallDelegate. The control box is off, so OK is the on-form way
 * out.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace difr01
{
    /// <summary>
    /// 波面誤差（パラボラ係数）の設定画面です。
    /// </summary>
    public class PhaseSetting : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownパラボラ係数;
        private System.Windows.Forms.Button buttonOK;

        /// <summary>
        /// Must be set by the owner before the form loads, since both handlers dereference it.
        /// </summary>
        public Spec2 phasedata;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public PhaseSetting()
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
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.numericUpDownパラボラ係数 = new System.Windows.Forms.NumericUpDown();
      this.buttonOK = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownパラボラ係数)).BeginInit();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 12);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(80, 16);
      this.label1.TabIndex = 0;
      this.label1.Text = "パラボラ係数";
      // 
      // numericUpDownパラボラ係数
      // 
      this.numericUpDownパラボラ係数.DecimalPlaces = 2;
      this.numericUpDownパラボラ係数.Increment = new System.Decimal(new int[] {
                                                                            1,
                                                                            0,
                                                                            0,
                                                                            65536});
      this.numericUpDownパラボラ係数.Location = new System.Drawing.Point(92, 8);
      this.numericUpDownパラボラ係数.Maximum = new System.Decimal(new int[] {
                                                                          5,
                                                                          0,
                                                                          0,
                                                                          0});
      this.numericUpDownパラボラ係数.Minimum = new System.Decimal(new int[] {
                                                                          5,
                                                                          0,
                                                                          0,
                                                                          -2147483648});
      this.numericUpDownパラボラ係数.Name = "numericUpDownパラボラ係数";
      this.numericUpDownパラボラ係数.Size = new System.Drawing.Size(72, 19);
      this.numericUpDownパラボラ係数.TabIndex = 1;
      this.numericUpDownパラボラ係数.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(8, 36);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(240, 16);
      this.label2.TabIndex = 2;
      this.label2.Text = "-1:放物面（球面収差なし） 0:球面";
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
      this.buttonOK.Location = new System.Drawing.Point(176, 60);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(72, 24);
      this.buttonOK.TabIndex = 3;
      this.buttonOK.Text = "OK";
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // PhaseSetting
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
      this.ClientSize = new System.Drawing.Size(256, 92);
      this.ControlBox = false;
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.numericUpDownパラボラ係数);
      this.Controls.Add(this.label1);
      this.Name = "PhaseSetting";
      this.Text = "波面誤差の設定";
      this.Load += new System.EventHandler(this.PhaseSetting_Load);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownパラボラ係数)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

        private void PhaseSetting_Load(object sender, System.EventArgs e)
        {
            // The spin box allows only -5 to 5, so a stored coefficient outside that range makes
            // this assignment throw.
            numericUpDownパラボラ係数.Value = Convert.ToDecimal(phasedata.パラボラ係数);
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            phasedata.パラボラ係数 = Convert.ToDouble(numericUpDownパラボラ係数.Value);
            // The form is hidden rather than closed. The new coefficient is stored before
            // CallDelegate runs, so that call sees it.
            Visible = false;
            phasedata.CallDelegate();
        }
    }
}
