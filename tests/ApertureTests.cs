/*
 * Checks how Spec1 draws its density map for a 30 mm aperture: spider arms by their count,
 * apodizing filters falling off from the centre, and the outline shapes. Each test builds its
 * aperture through the helper 開口, which applies the test's changes before repaint so that the map
 * reflects them. Map values run from 0 (blocked) to 255 (fully open).
 */
using System;
using Xunit;

namespace difr01.Tests
{
    /// <summary>開口の描き方の規則（口径 30mm、32x32 の濃度マップ）</summary>
    public class ApertureTests
    {
        /// <summary>
        /// Sets 口径 first so that a test's setter can still override it, then repaints; any change
        /// made after this returns would not be drawn.
        /// </summary>
        static Spec1 開口(Action<Spec1> 設定)
        {
            Spec1 開口 = new Spec1();
            開口.口径 = 30;
            設定(開口);
            開口.repaint();
            return 開口;
        }

        [Fact]
        public void 支持脚は本数ごとの向きに引かれる()
        {
            // Each row of 黒 marks the probe points that must be black: no arms gives none, 1 arm
            // gives left, 2 arms give left and top, 3 arms give top and bottom-left, and 4 arms
            // give the four axis points but not the diagonal one.
            int[,] 点 = { { 3, 15 }, { 15, 3 }, { 28, 15 }, { 15, 28 }, { 6, 21 } };   // 左、上、右、下、左下
            string[] 黒 = { "-----", "X----", "XX---", "-X--X", "XXXX-" };
            for (int 本数 = 0; 本数 <= 4; 本数++) {
                Spec1 s = 開口(a => { a.脚の本数 = 本数; a.脚の太さ = 2; });
                for (int i = 0; i < 5; i++) {
                    Assert.True((s.濃度マップ[点[i, 0], 点[i, 1]] == 0) == (黒[本数][i] == 'X'), 本数 + "本の点" + i);
                }
            }
        }

        [Fact]
        public void アポダイジングフィルタは中心から外へ透過率を下げる()
        {
            Spec1 網 = 開口(a => a.ApoMode.Mode = ApoScreenMode.三段半透明マスク);
            // The three-step mask steps down through 100, 64, 40 and 26 percent of 255 at growing
            // radii, using integer division (64 × 255 / 100 = 163), and gives 0 outside the
            // aperture.
            Assert.Equal(new[] { 255, 64 * 255 / 100, 40 * 255 / 100, 26 * 255 / 100, 0 },
                new[] { 網.濃度マップ[16, 16], 網.濃度マップ[23, 16], 網.濃度マップ[26, 16], 網.濃度マップ[29, 16], 網.濃度マップ[31, 16] });
            // Raising 透過率3 to 100 opens the outermost ring fully, which shows that this ring takes
            // its value from 透過率3.
            Assert.Equal(255, 開口(a => { a.ApoMode.Mode = ApoScreenMode.三段半透明マスク; a.透過率3 = 100; }).濃度マップ[29, 16]);

            foreach (int モード in new[] { ApoScreenMode.コサインマスク, ApoScreenMode.ベッセルマスク }) {
                Spec1 s = 開口(a => a.ApoMode.Mode = モード);
                Assert.InRange(s.濃度マップ[16, 16], 250, 255);
                Assert.InRange(s.濃度マップ[26, 16], 1, 200);
                Assert.True(s.濃度マップ[29, 16] < s.濃度マップ[26, 16]);
                Assert.Equal(0, s.濃度マップ[31, 16]);
                // Both smooth masks must pass less than 70% of the light in total.
                Assert.True(s.幾何透過率測定() < 0.7);
            }

            foreach (int モード in new[] { ApoScreenMode.三段半透明マスク, ApoScreenMode.コサインマスク, ApoScreenMode.ベッセルマスク }) {
                Spec1 s = 開口(a => { a.ApoMode.Mode = モード; a.副鏡口径 = 10; a.脚の本数 = 4; a.脚の太さ = 2; });
                Assert.Equal(new[] { 0, 0 }, new[] { s.濃度マップ[16, 16], s.濃度マップ[16, 26] });   // 副鏡と脚はフィルタの下でも黒
            }
        }

        [Fact]
        public void 開口形状は円_六角_アンチジフラクションマスク_描かないの順に形を変える()
        {
            Spec1 円 = 開口(a => { });
            Assert.Equal(new[] { 255, 255, 0 }, new[] { 円.濃度マップ[28, 15], 円.濃度マップ[15, 2], 円.濃度マップ[0, 0] });

            Spec1 六角 = 開口(a => a.六角マスク = true);
            Assert.Equal(new[] { 0, 255 }, new[] { 六角.濃度マップ[28, 15], 六角.濃度マップ[15, 2] });

            Spec1 マスク = 開口(a => { a.アンチジフラクションマスク = true; a.アンチジフラクションマスク口径 = 8; });
            Assert.Equal(new[] { 0, 255 }, new[] { マスク.濃度マップ[15, 15], マスク.濃度マップ[15, 24] });
            // A copy made with the copy constructor must keep the mask settings through its own
            // repaint.
            Spec1 写し = new Spec1(マスク);
            写し.repaint();
            Assert.Equal(new[] { 0, 255 }, new[] { 写し.濃度マップ[15, 15], 写し.濃度マップ[15, 24] });

            Spec1 なし = 開口(a => a.開口部を描画する = false);
            // With outline drawing off, the corner that the circle leaves black stays open.
            Assert.Equal(255, なし.濃度マップ[0, 0]);
        }
    }
}
