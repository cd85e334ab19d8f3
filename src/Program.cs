/*
 * Starts the diffraction program: Main loads the saved settings, builds the calculation window
 * through 起動, runs it until it closes, then writes the window's final values back through 設定保存. 起動
 * copies the settings into a new Spec1 and ImageField only when the settings are Enabled;
 * otherwise those classes keep their own defaults. 設定保存 copies the same fields in the opposite
 * direction and then calls Save. The two methods must stay in step, or a value is either lost on
 * exit or never restored. DifrCalc.プロセッサの数 is a static shared by every calculation, so it is
 * restored and saved here.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace difr01
{
    /// <summary>
    /// difr の起動
    /// </summary>
    public class Program
    {
        [STAThread]
        static void Main()
        {
            DefaultMan 設定 = new DefaultMan();
            設定.Load();
            difrprj 画面 = 起動(設定);
            Application.Run(画面);
            // Runs only after Application.Run returns, which happens when the window closes, so
            // the values saved are the ones last edited in the window.
            設定保存(設定, 画面);
        }

        /// <summary>開口と像面を作り（設定ファイルがあればその値で）、計算画面に渡す</summary>
        public static difrprj 起動(DefaultMan 設定)
        {
            difrprj 画面 = new difrprj();
            Spec1 開口 = new Spec1();
            ImageField 像面 = new ImageField();

            if (設定.Enabled)
            {
                開口.口径 = 設定.口径;
                開口.副鏡口径 = 設定.副鏡径;
                開口.焦点距離 = 設定.焦点距離;
                開口.脚の本数 = 設定.支持脚の数;
                開口.脚の太さ = 設定.支持脚の太さ;
                開口.ApoMode.Mode = 設定.ADSモード;
                開口.網アポ直径1 = 設定.ADS口径1;
                開口.網アポ直径2 = 設定.ADS口径2;
                開口.網アポ直径3 = 設定.ADS口径3;
                開口.透過率1 = 設定.ADS透過率1;
                開口.透過率2 = 設定.ADS透過率2;
                開口.透過率3 = 設定.ADS透過率3;
                開口.ベッセル引数 = 設定.ベッセル関数の広がり;
                開口.位相差マップ.パラボラ係数 = 設定.パラボラ係数;

                // Replaces the default image field from the start of the method, because the size
                // can only be given to the constructor; the properties below must be set after
                // this line, or they would go to the discarded object.
                像面 = new ImageField(設定.像面の大きさ);
                // The setting holds sensitivity as an integer percent: 150 becomes 1.5.
                像面.感度 = 設定.感度 / 100.0;
                像面.ColorMode = 設定.カラーモード;
                像面.描画モード = 設定.描画タイプ;
                像面.正規化モード = 設定.正規化の種類;
                像面.等級差 = 設定.二重星の等級差;
                像面.離角 = 設定.二重星の離角;
                像面.位置角 = 設定.二重星の位置角;
                像面.主星スペクトル型 = 設定.主星スペクトル型;
                像面.伴星スペクトル型 = 設定.伴星スペクトル型;
                像面.画素ピッチ = 設定.画素ピッチ;
                DifrCalc.プロセッサの数 = 設定.スレッド数;

                // Auto-save turns on AutoStart and a pending save. Type 1 writes difr.bmp; any
                // other value writes difr.csv in the saved folder.
                if (設定.計算完了時保存する == 1)
                {
                    画面.AutoStart = true;
                    画面.saveFileType = 設定.保存データ種別;
                    画面.saveFileName = Path.Combine(設定.保存先フォルダ名, 設定.保存データ種別 == 1 ? "difr.bmp" : "difr.csv");
                    画面.ファイル保存の予約あり = true;
                }
            }

            画面.mySpecdata = 開口;
            画面.myImageField = 像面;
            画面.ShowImage = true;
            return 画面;
        }

        /// <summary>閉じたときの値を設定ファイルに書く</summary>
        public static void 設定保存(DefaultMan 設定, difrprj 画面)
        {
            Spec1 開口 = 画面.mySpecdata;
            ImageField 像面 = 画面.myImageField;

            設定.口径 = 開口.口径;
            設定.副鏡径 = 開口.副鏡口径;
            設定.焦点距離 = 開口.焦点距離;
            設定.支持脚の数 = 開口.脚の本数;
            設定.支持脚の太さ = 開口.脚の太さ;
            設定.ADSモード = 開口.ApoMode.Mode;
            設定.ADS口径1 = 開口.網アポ直径1;
            設定.ADS口径2 = 開口.網アポ直径2;
            設定.ADS口径3 = 開口.網アポ直径3;
            設定.ADS透過率1 = 開口.透過率1;
            設定.ADS透過率2 = 開口.透過率2;
            設定.ADS透過率3 = 開口.透過率3;
            設定.ベッセル関数の広がり = 開口.ベッセル引数;
            設定.パラボラ係数 = 開口.位相差マップ.パラボラ係数;

            // Only Height is stored, because it is the value 起動 passes back to the ImageField
            // constructor; Width is not saved.
            設定.像面の大きさ = 像面.Height;
            // The inverse of the load: 1.5 × 100 gives 150, and Convert.ToInt32 rounds to the
            // nearest integer.
            設定.感度 = Convert.ToInt32(像面.感度 * 100);
            設定.カラーモード = 像面.ColorMode;
            設定.描画タイプ = 像面.描画モード;
            設定.正規化の種類 = 像面.正規化モード;
            設定.二重星の等級差 = 像面.等級差;
            設定.二重星の離角 = 像面.離角;
            設定.二重星の位置角 = 像面.位置角;
            設定.主星スペクトル型 = 像面.主星スペクトル型;
            設定.伴星スペクトル型 = 像面.伴星スペクトル型;
            設定.画素ピッチ = 像面.画素ピッチ;
            設定.スレッド数 = DifrCalc.プロセッサの数;
            設定.Save();
        }
    }
}
