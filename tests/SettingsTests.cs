/*
 * Round-trips settings through difr.txt in the working directory. It saves a window's values and
 * reloads them into a new window, then appends auto-save keys and checks that showing the window
 * computes and writes difr.csv. The finally block deletes the file and resets the shared thread
 * count, so later tests start without saved settings.
 */
using System;
using System.IO;
using Xunit;

namespace difr01.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void 閉じたときの設定で次が起動し_計算完了時保存では計算してCSVを保存する()
        {
            string ファイル = Path.Combine(Directory.GetCurrentDirectory(), "difr.txt");
            string フォルダ = Path.Combine(Path.GetTempPath(), "difr-" + Guid.NewGuid());
            Directory.CreateDirectory(フォルダ);
            try {
                DefaultMan 設定 = new DefaultMan();
                設定.Load();
                // Requires that no difr.txt exists yet, so the settings start disabled.
                Assert.False(設定.Enabled);
                difrprj 画面 = Program.起動(設定);
                画面.mySpecdata.口径 = 30;
                画面.mySpecdata.焦点距離 = 300;
                画面.myImageField = new ImageField(30);
                画面.myImageField.ColorMode = ImageField.cColorMode;
                画面.myImageField.位置角 = 12.5;
                DifrCalc.プロセッサの数 = 4;
                Program.設定保存(設定, 画面);
                // Resets the count before reloading, so the later check proves the 4 came from the
                // file.
                DifrCalc.プロセッサの数 = 2;

                設定 = new DefaultMan();
                設定.Load();
                画面 = Program.起動(設定);
                Assert.Equal(30, 画面.mySpecdata.口径);
                Assert.Equal(300, 画面.mySpecdata.焦点距離);
                Assert.Equal(30, 画面.myImageField.Height);
                Assert.Equal(ImageField.cColorMode, 画面.myImageField.ColorMode);
                Assert.Equal(4, DifrCalc.プロセッサの数);
                Assert.Equal(12.5, 画面.myImageField.位置角);
                Assert.False(画面.AutoStart);

                // Keys are appended as name=value lines; type 2 selects difr.csv.
                File.AppendAllText(ファイル, Environment.NewLine + "計算完了時保存する=1" + Environment.NewLine +
                    "保存データ種別=2" + Environment.NewLine + "保存先フォルダ名=" + フォルダ);
                設定 = new DefaultMan();
                設定.Load();
                画面 = Program.起動(設定);
                // No button is clicked here: AutoStart makes Show start the calculation by itself.
                画面.Show();
                UI.完了を待つ(画面);
                Assert.True(File.Exists(Path.Combine(フォルダ, "difr.csv")));
                画面.Close();

                // Saving again must keep the auto-save keys that were only in the file.
                Program.設定保存(設定, 画面);   // 計算完了時保存の設定も書かれる
                設定 = new DefaultMan();
                設定.Load();
                Assert.Equal(Path.Combine(フォルダ, "difr.csv"), Program.起動(設定).saveFileName);
            } finally {
                File.Delete(ファイル);
                Directory.Delete(フォルダ, true);
                DifrCalc.プロセッサの数 = 2;
            }
        }
    }
}
