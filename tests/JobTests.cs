/*
 * Drives the calculation window's menus, buttons and dialogs through the reflection helpers in UI,
 * and checks the values they put into Spec1 and ImageField and what they draw. File dialogs are
 * skipped: the tests call the methods the handlers would call, with paths in a temporary folder.
 * xUnit creates a new instance for each test, so every test gets its own window and folder.
 * Dispose closes the window and then deletes the folder with its files.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace difr01.Tests
{
    /// <summary>計算画面のメニューとボタンの仕事。ファイルダイアログの代わりに、ハンドラーが呼ぶものをファイル名で呼ぶ</summary>
    public class JobTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID gives each test its own folder, so a file left by one test can never
        /// satisfy another test's File.Exists check.
        /// </summary>
        readonly string フォルダ = Path.Combine(Path.GetTempPath(), "difr-" + Guid.NewGuid());
        readonly difrprj 画面 = UI.小さな画面();

        public JobTests()
        {
            Directory.CreateDirectory(フォルダ);
        }

        public void Dispose()
        {
            画面.Close();
            Directory.Delete(フォルダ, true);
        }

        string ファイル(string 名前)
        {
            return Path.Combine(フォルダ, 名前);
        }

        [Fact]
        public void 開口部の設定のOKで値が入り画面が描き直される()
        {
            // Calls the menu handler directly, which opens the aperture dialog stored in the
            // window's MySpecSettingForm field.
            UI.Click(画面, "menuItem3_Click");
            SpecSetting 設定 = UI.Get<SpecSetting>(画面, "MySpecSettingForm");
            Assert.True(設定.Visible);
            UI.Get<NumericUpDown>(設定, "numericUpDown有効径").Value = 50;
            UI.Get<NumericUpDown>(設定, "numericUpDown焦点距離").Value = 1000;
            // The F value is focal length divided by diameter: 1000 / 50 = 20. The Airy label must
            // end with the diameter expected for that F value.
            Assert.Equal("F20.00", UI.Get<Label>(設定, "labelF値").Text);
            Assert.EndsWith("=28.8μm", UI.Get<Label>(設定, "labelエアリー予定").Text);
            UI.Get<NumericUpDown>(設定, "numericUpDown副鏡径").Value = 10;
            UI.Get<NumericUpDown>(設定, "numericUpDownデフォーカス量").Value = 0.5m;
            UI.Get<RadioButton>(設定, "radioButtonArm4").Checked = true;
            UI.Get<NumericUpDown>(設定, "numericUpDown太さ").Value = 2;
            UI.Get<TextBox>(設定, "textBoxApo透過率3").Text = "10";
            // Clearing the box leaves 網アポ直径1 at the asserted 40, so an empty entry does not set it
            // to zero.
            UI.Get<TextBox>(設定, "textBoxApo直径1").Text = "";
            UI.Click(設定, "button1_Click");

            Assert.False(設定.Visible);
            Spec1 開口 = 画面.mySpecdata;
            // ApoMode stays 0 because typing a filter transmittance does not select a filter.
            Assert.Equal(new[] { 50, 10, 1000, 4, 2, 0, 10, 40 }, new[] { 開口.口径, 開口.副鏡口径, 開口.焦点距離, 開口.脚の本数, 開口.脚の太さ, 開口.ApoMode.Mode, 開口.透過率3, 開口.網アポ直径1 });
            Assert.Equal("口径=50 中央遮蔽=10 焦点距離=1000 ピント=0.50", UI.Get<Label>(画面, "label2").Text);
            Assert.Same(開口.開口イメージ, UI.Get<PictureBox>(画面, "pictureBox1").Image);
            // The image is 52 pixels wide for a 50 mm aperture; the pixels checked below fall on
            // the vertical arm, inside the 10 mm secondary, and in the open area.
            Assert.Equal(52, 開口.開口イメージ.Width);
            Assert.Equal(0, 開口.開口イメージ.GetPixel(25, 10).G);   // 十字の脚
            Assert.Equal(0, 開口.開口イメージ.GetPixel(23, 23).G);   // 副鏡
            Assert.Equal(255, 開口.開口イメージ.GetPixel(10, 10).G);
            // The expected text uses the same measurement and format, so the box must show the
            // measured percentage with two decimals.
            Assert.Equal("幾何透過率=" + (開口.幾何透過率測定() * 100).ToString("0.00") + "%", UI.Get<TextBox>(画面, "textBox幾何透過率").Text);
        }

        [Fact]
        public void 画像ファイルを開くとそれが開口になる()
        {
            // Builds a 40×40 black image with a white 20×20 square from pixel 10 to pixel 30.
            using (Bitmap 画像 = new Bitmap(40, 40)) {
                using (Graphics g = Graphics.FromImage(画像)) {
                    g.Clear(Color.Black);
                    g.FillRectangle(Brushes.White, 10, 10, 20, 20);
                }
                画像.Save(ファイル("開口.png"));
            }
            画面.mySpecdata.LoadImage(ファイル("開口.png"));
            画面.repaint();

            Spec1 開口 = 画面.mySpecdata;
            // BitmapMode marks that the density map now comes from the file. The copy below must
            // keep the bitmap content through its own repaint.
            Assert.True(開口.BitmapMode);
            Assert.Equal(38, 開口.口径);
            Assert.Equal(255, 開口.濃度マップ[15, 15]);
            Assert.Equal(0, 開口.濃度マップ[5, 15]);
            Assert.Same(開口.開口イメージ, UI.Get<PictureBox>(画面, "pictureBox1").Image);
            Spec1 写し = new Spec1(開口);
            写し.repaint();
            Assert.Equal(0, 写し.濃度マップ[5, 15]);
        }

        [Fact]
        public void スクリーンファイルは数の表で保存し読み込め_0と1は黒と白になる()
        {
            Spec1 開口 = 画面.mySpecdata;
            // Both extensions are written: .csv separates values with commas and .txt with tabs,
            // and otherwise the rows are the same.
            開口.SaveScreenFile(ファイル("開口.csv"));
            開口.SaveScreenFile(ファイル("開口.txt"));
            string[] 行 = File.ReadAllLines(ファイル("開口.csv"));
            // Gives 32 rows of 32 values; the centre row starts with 0 outside the aperture and
            // reaches 255 at the centre.
            Assert.Equal(32, 行.Length);
            Assert.Equal(32, 行[16].Split(',').Length);
            Assert.Equal(new[] { "0", "255" }, new[] { 行[16].Split(',')[0], 行[16].Split(',')[16] });
            Assert.Equal(行[16].Replace(',', '\t'), File.ReadAllLines(ファイル("開口.txt"))[16]);

            // This 5×5 table uses only 0 and 1; a 1 is read as 255 and a 0 as black, and the
            // diameter comes out as 4.
            File.WriteAllText(ファイル("二値.txt"), "0\t0\t0\t0\t0\n0\t1\t1\t1\t0\n0\t1\t1\t1\t0\n0\t1\t1\t1\t0\n0\t0\t0\t0\t0\n");
            開口.LoadScreenFile(ファイル("二値.txt"));
            Assert.True(開口.BitmapMode);
            Assert.Equal(4, 開口.口径);
            Assert.Equal(255, 開口.濃度マップ[2, 2]);
            Assert.Equal(0, 開口.濃度マップ[0, 2]);

            開口.LoadScreenFile(ファイル("開口.csv"));
            Assert.Equal(255, 開口.濃度マップ[16, 16]);
            Assert.Equal(0, 開口.濃度マップ[0, 16]);

            File.WriteAllText(ファイル("白.csv"), "255,255\n255,255\n");   // 行末の値も読む
            開口.LoadScreenFile(ファイル("白.csv"));
            Assert.Equal(255, 開口.濃度マップ[1, 1]);
        }

        [Fact]
        public void 開口の画像は拡張子の形式で保存される()
        {
            画面.mySpecdata.SaveImage(ファイル("開口.png"));
            画面.mySpecdata.SaveImage(ファイル("開口.bmp"));
            // The saved format follows the extension: a PNG starts with the bytes 0x89 'P' 'N' 'G'
            // and a BMP with "BM".
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(ファイル("開口.png")).AsSpan(0, 4).ToArray());
            Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(ファイル("開口.bmp")), 0, 2));
            using (Bitmap 画像 = new Bitmap(ファイル("開口.png"))) {
                Assert.Equal(Color.White.ToArgb(), 画像.GetPixel(16, 16).ToArgb());
            }
        }

        [Fact]
        public void 像面の保存は計算中なら保留され_終わると保存される()
        {
            // At this point the name is only reserved: no file is written yet and the reservation
            // flag is set.
            画面.保存ファイル名の設定(ファイル("像.png"));
            Assert.False(File.Exists(ファイル("像.png")));
            Assert.True(画面.ファイル保存の予約あり);

            // Finishing the calculation writes the reserved file and clears the flag.
            UI.計算(画面);
            Assert.True(File.Exists(ファイル("像.png")));
            Assert.False(画面.ファイル保存の予約あり);

            // Once a calculation has finished, setting a name saves the file at once.
            画面.保存ファイル名の設定(ファイル("像.bmp"));
            Assert.True(File.Exists(ファイル("像.bmp")));
            画面.myImageField.SaveCsvFile(ファイル("像.csv"));
            string[] 行 = File.ReadAllLines(ファイル("像.csv"));
            Assert.Equal(画面.myImageField.Width, 行.Length);
            // The CSV has one row per x (Width rows). The centre cell must equal 第一極大 to 6 decimal
            // places.
            Assert.Equal(画面.myImageField.測定値_第一極大, Convert.ToDouble(行[画面.myImageField.Width / 2].Split(',')[画面.myImageField.Height / 2]), 6);

            画面.myImageField.正規化モード = 2;   // 最大輝度基準では最大が 1
            画面.myImageField.SaveCsvFile(ファイル("像.csv"));
            Assert.Equal(1.0, File.ReadAllLines(ファイル("像.csv")).SelectMany(l => l.Split(',')).Max(Convert.ToDouble), 6);

            UI.Click(画面, "button1_Click");   // 二度目の計算中も保留される
            画面.保存ファイル名の設定(ファイル("二度目.png"));
            Assert.False(File.Exists(ファイル("二度目.png")));
            UI.完了を待つ(画面);
            Assert.True(File.Exists(ファイル("二度目.png")));
        }

        [Fact]
        public void 像面の設定のOKで値が入り_サイズを変えると像が消える()
        {
            // Computes first so that the check below can show the field was emptied by the size
            // change.
            UI.計算(画面);
            UI.Click(画面, "menuItem2_Click");
            ImageSetting 設定 = UI.Get<ImageSetting>(画面, "MyImageSettingForm");
            Assert.Equal(30, UI.Get<NumericUpDown>(設定, "numericUpDownPixelSize").Value);
            UI.Get<NumericUpDown>(設定, "numericUpDownPixelSize").Value = 40;
            UI.Get<NumericUpDown>(設定, "numericUpDown増感").Value = 200;
            UI.Get<RadioButton>(設定, "radioButtonColor").Checked = true;
            UI.Get<RadioButton>(設定, "radioButton対数").Checked = true;
            UI.Get<RadioButton>(設定, "radioButton最大輝度基準").Checked = true;
            UI.Get<CheckBox>(設定, "checkBoxDoubleStar").Checked = true;
            UI.Get<NumericUpDown>(設定, "numericUpDown離角").Value = 2.5m;
            UI.Get<NumericUpDown>(設定, "numericUpDown位置角").Value = 45;
            UI.Get<NumericUpDown>(設定, "numericUpDownMagD").Value = 1.5m;
            UI.Get<ComboBox>(設定, "comboBox伴星スペクトル型").Text = "M0( 3900K)";
            UI.Get<NumericUpDown>(設定, "numericUpDownPixelPitch").Value = 0.5m;
            UI.Click(設定, "buttonOK_Click");

            Assert.False(設定.Visible);
            ImageField 像面 = 画面.myImageField;
            Assert.Same(像面, 設定.imageFieldData);
            // A size of 40 gives a height of 40 and a width of 52. 増感 200 becomes 感度 2, and each
            // chosen radio button stores 2.
            Assert.Equal(new double[] { 52, 40, 2, 2, 2, 2, 2.5, 45, 1.5, 0.5 }, new double[] { 像面.Width, 像面.Height, 像面.感度, 像面.ColorMode, 像面.描画モード, 像面.正規化モード, 像面.離角, 像面.位置角, 像面.等級差, 像面.画素ピッチ });
            Assert.True(像面.二重星描画);
            Assert.Equal("M0( 3900K)", 像面.伴星スペクトル型);
            // This point near the centre held a field before the resize and is now 0.
            Assert.Equal(0, 像面.real_image_G電界[26, 20]);
            Assert.Same(像面.像面イメージ, UI.Get<PictureBox>(画面, "pictureBox2").Image);
            Assert.Equal(40, 像面.像面イメージ.Height);
        }

        [Fact]
        public void CPU負荷でチェックが移り各計算の待ち時間が変わる()
        {
            // The menu items run from high to low load, with waits of 0, 1 and 4 ms. Clicking them
            // from low to high moves the check mark each time and leaves only one item checked.
            string[] 項目 = { "menuItemLoadHigh", "menuItemLoadMid", "menuItemLoadLow" };
            int[] 待ち = { 0, 1, 4 };
            for (int i = 2; i >= 0; i--) {
                UI.Click(画面, 項目[i] + "_Click");
                for (int j = 0; j < 3; j++) {
                    Assert.Equal(i == j, UI.Get<MenuItem>(画面, 項目[j]).Checked);
                }
                foreach (string 計算 in new[] { "myDifrCalc1", "myDifrCalc2", "myDifrCalc3", "myDifrCalc4" }) {
                    // All four DifrCalc instances must get the same wait.
                    Assert.Equal(待ち[i], UI.Get<DifrCalc>(画面, 計算).waitMsec);
                }
            }
        }

        [Fact]
        public void コンソールモードではログとコマンド行が出てコマンドエラーを返し_標準で図に戻る()
        {
            // Console mode shows the log list and empties the geometric transmittance box.
            UI.Click(画面, "menuItemコンソール_Click");
            ListBox ログ = UI.Get<ListBox>(画面, "listBoxScreen");
            Assert.True(ログ.Visible);
            Assert.Equal("", UI.Get<TextBox>(画面, "textBox幾何透過率").Text);
            TextBox コマンド行 = UI.Get<TextBox>(画面, "textBoxCommandLine");
            コマンド行.Text = "口径";
            UI.Click(画面, "buttonEnter_Click");
            // An unknown command is echoed on the second-to-last log line, the error appears on
            // the last line, and the command line is cleared.
            Assert.EndsWith("口径", (string)ログ.Items[ログ.Items.Count - 2]);
            Assert.Contains("コマンドエラー", (string)ログ.Items[ログ.Items.Count - 1]);
            Assert.Equal("", コマンド行.Text);

            // The standard view hides the log and puts the aperture image back in pictureBox1.
            UI.Click(画面, "menuItem標準画面_Click");
            Assert.False(ログ.Visible);
            Assert.Same(画面.mySpecdata.開口イメージ, UI.Get<PictureBox>(画面, "pictureBox1").Image);
        }

        [Fact]
        public void 閉じるで画面が閉じ_計算中は閉じない()
        {
            UI.Click(画面, "button1_Click");
            // Close is refused while a calculation runs, so the window is not disposed.
            画面.Close();
            Assert.False(画面.IsDisposed);
            UI.完了を待つ(画面);
            foreach (string 計算 in new[] { "myCalcThread1", "myCalcThread2", "myCalcThread3", "myCalcThread4" }) {
                // The null-conditional skips any thread field that holds no thread; joining the
                // others makes sure no worker is still running before the close.
                UI.Get<System.Threading.Thread>(画面, 計算)?.Join();
            }
            // Once the threads have finished, the close button disposes the window.
            UI.Click(画面, "buttonClose_Click");
            Assert.True(画面.IsDisposed);
        }
    }
}
