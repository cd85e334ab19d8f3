/*
 * Runs full diffraction calculations on the small window from UI and checks the measured results:
 * peak intensities, Airy disc size, colour channels, defocus, cancellation, thread-count
 * independence and the double-star overlay. Most tests press the real start button and wait for
 * "完了". Two tests call DifrCalc or ImageField directly to check one step on its own.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace difr01.Tests
{
    public class ComputationTests
    {
        [Fact]
        public void 計算開始で星像と測定値が出る()
        {
            difrprj 画面 = UI.小さな画面();
            UI.計算(画面);
            ImageField 像面 = 画面.myImageField;
            // With an unobstructed aperture, the first maximum is normalized to about 1 and the
            // second ring is under about 2% of it.
            Assert.InRange(像面.測定値_第一極大, 0.95, 1.05);
            Assert.InRange(像面.測定値_第二極大, 0.012, 0.022);
            Assert.InRange(像面.測定値_エアリーディスク直径, 13, 15);   // 2.44 λ F = 14.4μm
            Assert.Equal("第一極大=" + 像面.測定値_第一極大.ToString("0.0000"), UI.Get<TextBox>(画面, "textBox第一極大強度").Text);
            Assert.True(UI.Get<Button>(画面, "button1").Enabled);
            画面.Close();
        }

        [Fact]
        public void 中央遮蔽は第一極大を下げ第二極大を上げる()
        {
            difrprj 画面 = UI.小さな画面();
            UI.計算(画面);
            double 第一極大 = 画面.myImageField.測定値_第一極大, 第二極大 = 画面.myImageField.測定値_第二極大;
            画面.mySpecdata.副鏡口径 = 9;
            UI.計算(画面);
            Assert.InRange(画面.myImageField.測定値_第一極大, 0.75, 0.9 * 第一極大);   // (1 - 0.3²)² = 0.83
            // The obstruction moves light out of the core into the rings, so the second maximum
            // rises by more than half.
            Assert.True(画面.myImageField.測定値_第二極大 > 1.5 * 第二極大);
            画面.Close();
        }

        [Fact]
        public void カラーは三波長を計算し赤の像が青より広がる()
        {
            difrprj 画面 = UI.小さな画面();
            UI.計算(画面);
            ImageField 像面 = 画面.myImageField;
            int x = 像面.Width / 2 + 5, y = 像面.Height / 2;   // 青 (440nm) の第一暗環 5.4μm の近く
            // Before colour mode is set only green is filled, so the red map is still zero here.
            Assert.Equal(0, 像面.光強度マップR[x, y]);
            Assert.True(像面.光強度マップG[x, y] > 0);

            像面.ColorMode = ImageField.cColorMode;   // 計算の用意ができてから像面の設定で変える
            UI.計算(画面);
            // Red's wider pattern keeps it bright where blue is near its first dark ring, so red
            // must exceed blue tenfold.
            Assert.True(像面.光強度マップR[x, y] > 10 * 像面.光強度マップB[x, y]);
            Assert.True(像面.光強度マップG[x, y] > 像面.光強度マップB[x, y]);
            Assert.True(像面.像面イメージ.GetPixel(x, y).R > 像面.像面イメージ.GetPixel(x, y).B);
            画面.Close();
        }

        [Fact]
        public void ピントをずらすと第一極大が下がる()
        {
            difrprj 画面 = UI.小さな画面();
            画面.mySpecdata.デフォーカス量 = 0.5;   // 約 1λ
            UI.計算(画面);
            Assert.True(画面.myImageField.測定値_第一極大 < 0.5);
            画面.Close();
        }

        [Fact]
        public void 中止すると残りの行を計算せずマイナス1で終わる()
        {
            Spec1 開口 = new Spec1();
            開口.口径 = 30;
            開口.repaint();
            ImageField 像面 = new ImageField(30);
            List<int> 報告 = new List<int>();
            DifrCalc 計算 = new DifrCalc(開口, 像面, 2, n => { 報告.Add(n); return false; });
            計算.StartLine = 0;
            計算.StepLine = 1;
            計算.calc();
            Assert.Equal(new[] { 0, -1 }, 報告);
            // Row 0 holds a computed field and row 1 stays untouched, which proves the calculation
            // stopped after one line.
            Assert.NotEqual(0, 像面.real_image_G電界[像面.Width / 2, 0]);
            Assert.Equal(0, 像面.real_image_G電界[像面.Width / 2, 1]);
        }

        [Fact]
        public void スレッド数によらず同じ像になる()
        {
            List<double[,]> 結果 = new List<double[,]>();
            try {
                foreach (int 数 in new[] { 1, 2, 4 }) {
                    // The thread count is a shared static, so the finally block puts it back to 2
                    // for the tests that follow.
                    DifrCalc.プロセッサの数 = 数;
                    difrprj 画面 = UI.小さな画面();
                    UI.計算(画面);
                    結果.Add(画面.myImageField.光強度マップG);
                    画面.Close();
                }
            } finally {
                DifrCalc.プロセッサの数 = 2;
            }
            // Assert.Equal compares the arrays element by element, so dividing rows among 1, 2 or
            // 4 threads must not change any value.
            Assert.Equal(結果[0], 結果[1]);
            Assert.Equal(結果[0], 結果[2]);
        }

        [Fact]
        public void 二重星の伴星は位置角の向きに離角だけ離れ等級差の明るさで描かれる()
        {
            ImageField 像面 = new ImageField(30);
            像面.real_image_G電界[19, 15] = 1;
            像面.対象望遠鏡の焦点距離 = 1000;
            像面.二重星描画 = true;
            // 5 × 206265 / 1000 / 1000 ≈ 1.031 arcsec; at a 1000 mm focal length this spans 0.005
            // mm on the image plane.
            像面.離角 = 5 * 206265 / 1000.0 / 1000;   // 5 pixel
            // A difference of 2.5 magnitudes is a factor of 10 in brightness, so the companion
            // appears at 0.1 below.
            像面.等級差 = 2.5;

            像面.位置角 = 90;   // 東（左）
            // The only field is 1 at (19,15); a position angle of 90 puts the companion 5 pixels
            // to the left, at (14,15).
            像面.光強度マップ作成(1);
            Assert.Equal(1, 像面.光強度マップG[19, 15], 6);
            Assert.Equal(0.1, 像面.光強度マップG[14, 15], 6);

            像面.位置角 = 0;    // 北（上）
            像面.光強度マップ作成(1);
            // The previous companion is gone, so each call rebuilds the map instead of adding to
            // it.
            Assert.Equal(0, 像面.光強度マップG[14, 15]);
            Assert.Equal(0.1, 像面.光強度マップG[19, 10], 6);

            像面.ColorMode = ImageField.cColorMode;   // 赤い伴星は青が弱い
            像面.real_image_R電界[19, 15] = 1;
            像面.real_image_B電界[19, 15] = 1;
            像面.伴星スペクトル型 = "M5( 3300K)";
            像面.光強度マップ作成(1);
            Assert.True(像面.光強度マップB[19, 10] < 0.5 * 像面.光強度マップR[19, 10]);
        }
    }
}
