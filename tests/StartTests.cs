/*
 * Starts a window with default settings and checks its title and the geometric transmittance it
 * shows. The assembly attribute turns off parallel test runs, because tests share DifrCalc.プロセッサの数
 * and difr.txt.
 */
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace difr01.Tests
{
    public class StartTests
    {
        [Fact]
        public void 起動した画面は開口とデータ欄を表示する()
        {
            difrprj 画面 = Program.起動(new DefaultMan());
            画面.Show();
            Assert.Equal("計算0", 画面.Text);
            Assert.Equal("幾何透過率=99.69%", UI.Get<TextBox>(画面, "textBox幾何透過率").Text);
            画面.Close();
        }
    }
}
