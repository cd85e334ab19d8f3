/*
 * Checks the wavefront-error dialog, whose parabola coefficient starts at -1. Setting 0 and
 * pressing OK stores the value in Spec2 and draws a phase image that differs between centre and
 * edge, shown in pictureBox4. The next calculation then gives a first maximum at least 10% lower.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace difr01.Tests
{
    public class PhaseSettingTests
    {
        [Fact]
        public void 球面にすると位相差マップに縞が出て第一極大が下がる()
        {
            difrprj 画面 = UI.小さな画面();
            UI.計算(画面);
            double 放物面の第一極大 = 画面.myImageField.測定値_第一極大;

            UI.Click(画面, "menuItem波面誤差設定_Click");
            PhaseSetting 設定 = UI.Get<PhaseSetting>(画面, "MyPhaseSettingForm");
            NumericUpDown 係数 = UI.Get<NumericUpDown>(設定, "numericUpDownパラボラ係数");
            Assert.Equal(-1, 係数.Value);
            係数.Value = 0;
            UI.Click(設定, "buttonOK_Click");

            Assert.False(設定.Visible);
            Spec2 位相差 = 画面.mySpecdata.位相差マップ;
            Assert.Equal(0, 位相差.パラボラ係数);
            // On a flat map these two pixels would be equal, so a difference shows the fringes.
            Assert.NotEqual(位相差.位相差イメージ.GetPixel(51, 51), 位相差.位相差イメージ.GetPixel(90, 51));
            Assert.Same(位相差.位相差イメージ, UI.Get<PictureBox>(画面, "pictureBox4").Image);

            UI.計算(画面);
            Assert.True(画面.myImageField.測定値_第一極大 < 0.9 * 放物面の第一極大);
            画面.Close();
        }
    }
}
