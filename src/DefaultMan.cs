/*
 * Keeps the simulator's input parameters in public fields and saves or restores them as key=value
 * lines in a text file named difr.txt. The file lives in the working directory captured by the
 * first constructed instance, which a static field shares with every later one. Save overwrites
 * the whole file from the fields. Load first resets most fields to built-in defaults and then
 * applies each recognised line, so keys absent from the file keep their defaults. Load sets
 * Enabled false when the file is missing and true once it reads any line.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace difr01
{
    /// <summary>	
    /// ディフラクションシュミレーター ソフトウェア入力パラメーター
    /// 設定情報をテキストファイルに保存、読み込みを実行するクラス
    /// </summary>

    public class DefaultMan
    {
        /// <summary>
        /// Set once, by the first constructor call, and shared by all instances, so later changes
        /// to the process working directory do not move difr.txt.
        /// </summary>
        private static string CurrentDirectory;

        #region パブリック フィールド		

        /// <summary>入力パラメーター 有効フラグ</summary>
        public bool Enabled = false;

        /// <summary>口径 (mm)</summary>
        public int 口径;

        /// <summary>焦点距離 (mm)</summary>
        public int 焦点距離;

        /// <summary>像面の大きさ</summary>
        public int 像面の大きさ;

        /// <summary>副鏡径 (mm)</summary>
        public int 副鏡径;

        /// <summary>支持脚の数</summary>
        public int 支持脚の数;

        /// <summary>支持脚の太さ</summary>
        public int 支持脚の太さ;

        /// <summary>スレッド数</summary>
        public int スレッド数;

        // アポダイゼーションプレートモードパラメータ

        /// <summary>ADSモード</summary>
        public int ADSモード;

        /// <summary>ADS口径1 (%)</summary>
        public int ADS口径1;

        /// <summary>ADS口径2 (%)</summary>
        public int ADS口径2;

        /// <summary>ADS口径3 (%)</summary>
        public int ADS口径3;

        /// <summary>ADS透過率1 (%)</summary>
        public int ADS透過率1;

        /// <summary>ADS透過率2 (%)</summary>
        public int ADS透過率2;

        /// <summary>ADS透過率3 (%)</summary>
        public int ADS透過率3;

        /// <summary>ベッセル関数型開口の広がり係数</summary>
        public int ベッセル関数の広がり;

        /// <summary>画像描画スケールモード</summary>
        public int 画像描画スケールモード;

        /// <summary>カラーモード</summary>
        public int カラーモード;

        /// <summary>パラボラ係数</summary>
        public double パラボラ係数;

        /// <summary>描画タイプ</summary>
        public int 描画タイプ;

        /// <summary>二重星の主星と伴星の等級差</summary>
        public double 二重星の等級差;

        /// <summary>二重星主星と伴星の離角</summary>
        public double 二重星の離角;

        /// <summary>二重星主星と伴星の位置角 (postion angle)</summary>
        public double 二重星の位置角;

        /// <summary>主星のスペクトル型</summary>
        public string 主星スペクトル型;

        /// <summary>伴星のスペクトル型</summary>
        public string 伴星スペクトル型;

        /// <summary>感度</summary>
        public int 感度;

        /// <summary>画素ピッチ 単位 (μm)</summary>
        public double 画素ピッチ;

        /// <summary>正規化の種類</summary>
        public int 正規化の種類;

        /// <summary>計算完了時に自動保存する</summary>
        public int 計算完了時保存する;

        /// <summary>保存データ種別</summary>
        public int 保存データ種別;

        /// <summary>保存先フォルダ名</summary>
        public string 保存先フォルダ名;


        #endregion

        #region コンストラクタ

        /// <summary>デフォルトコンストラクタ</summary>
        public DefaultMan()
        {
            // Only the first instance records the directory; null means no instance has been
            // constructed yet.
            if (CurrentDirectory == null)
            {
                CurrentDirectory = Directory.GetCurrentDirectory();
            }
        }

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// 設定をテキストファイルに保存する
        /// </summary>
        public void Save()
        {
            // The false argument replaces any existing difr.txt instead of appending to it. Load
            // reads with the same Encoding.Default, so the Japanese keys match when the file is
            // read back on the same machine.
            using (StreamWriter sw = new StreamWriter(
                Path.Combine(CurrentDirectory, "difr.txt"), false, System.Text.Encoding.Default))
            {
                // Each line is key=value, and the key text must equal a case label in Load
                // exactly, or the value is ignored when read back.
                sw.Write("口径=" + 口径.ToString());
                sw.Write(Environment.NewLine);

                sw.Write("副鏡径=" + 副鏡径.ToString());
                sw.Write(Environment.NewLine);

                sw.Write("焦点距離=" + 焦点距離.ToString());
                sw.Write(Environment.NewLine);

                sw.Write("支持脚の数=" + 支持脚の数.ToString());
                sw.Write(Environment.NewLine);

                sw.Write("支持脚の太さ=" + 支持脚の太さ.ToString());
                sw.Write(Environment.NewLine);

                sw.Write("像面の大きさ=" + 像面の大きさ.ToString());
                sw.Write(Environment.NewLine);

                sw.Write("ADSモード=" + ADSモード.ToString());
                sw.Write(Environment.NewLine);

                sw.Write("ADS口径1=" + ADS口径1.ToString());
                sw.Write(Environment.NewLine);
                sw.Write("ADS口径2=" + ADS口径2.ToString());
                sw.Write(Environment.NewLine);
                sw.Write("ADS口径3=" + ADS口径3.ToString());
                sw.Write(Environment.NewLine);

                sw.Write("ADS透過率1=" + ADS透過率1.ToString());
                sw.Write(Environment.NewLine);
                sw.Write("ADS透過率2=" + ADS透過率2.ToString());
                sw.Write(Environment.NewLine);
                sw.Write("ADS透過率3=" + ADS透過率3.ToString());
                sw.Write(Environment.NewLine);

                // The key carries the ADS prefix while the field name does not; Load matches on
                // this prefixed key.
                sw.Write("ADSベッセル関数の広がり=" + ベッセル関数の広がり.ToString());
                sw.Write(Environment.NewLine);

                sw.Write("画像描画スケールモード=" + 画像描画スケールモード.ToString());
                sw.Write(Environment.NewLine);


                sw.Write("スレッド数=" + スレッド数.ToString());
                sw.Write(Environment.NewLine);


                sw.Write("カラーモード=" + カラーモード.ToString());
                sw.Write(Environment.NewLine);

                sw.Write("パラボラ係数=" + パラボラ係数.ToString("0.00"));
                sw.Write(Environment.NewLine);

                sw.Write("感度=" + 感度.ToString());
                sw.Write(Environment.NewLine);

                sw.Write("描画タイプ=" + 描画タイプ.ToString());
                sw.Write(Environment.NewLine);

                // One decimal place, so 1.27 is saved as 1.3 and finer values do not survive a
                // save and load.
                sw.Write("二重星の等級差=" + 二重星の等級差.ToString("0.0"));
                sw.Write(Environment.NewLine);

                sw.Write("二重星の離角=" + 二重星の離角.ToString("0.0"));
                sw.Write(Environment.NewLine);

                // No format string here, so the position angle keeps the full ToString precision,
                // unlike the other doubles.
                sw.Write("二重星の位置角=" + 二重星の位置角.ToString());
                sw.Write(Environment.NewLine);

                // String values are written unchanged. A null string yields just the key and '=',
                // which Load reads back as an empty string.
                sw.Write("主星スペクトル型=" + 主星スペクトル型);
                sw.Write(Environment.NewLine);

                sw.Write("伴星スペクトル型=" + 伴星スペクトル型);
                sw.Write(Environment.NewLine);

                // The concatenation calls ToString implicitly, which gives the same output as the
                // other integer lines.
                sw.Write("正規化の種類=" + 正規化の種類);
                sw.Write(Environment.NewLine);

                sw.Write("計算完了時保存する=" + 計算完了時保存する.ToString());
                sw.Write(Environment.NewLine);

                sw.Write("保存データ種別=" + 保存データ種別.ToString());
                sw.Write(Environment.NewLine);

                sw.Write("保存先フォルダ名=" + 保存先フォルダ名);
                sw.Write(Environment.NewLine);

                // The last entry has no trailing newline, but ReadLine in Load still returns it as
                // a final line.
                sw.Write("画素ピッチ=" + 画素ピッチ.ToString("0.0"));
                sw.Close();
            }
        }

        /// <summary>
        /// 設定をテキストファイルから読み込む
        /// </summary>
        public void Load()
        {

            #region 初期化

            // These defaults are applied before reading, so a missing file or a missing key leaves
            // these values. ADS口径1-3, ADS透過率1-3, 像面の大きさ and Enabled are not reset here and keep
            // what the object held before (0 or false in a new instance).
            ベッセル関数の広がり = 30;
            口径 = 100;
            焦点距離 = 1000;
            副鏡径 = 0;
            支持脚の数 = 0;
            支持脚の太さ = 0;
            ADSモード = 0;
            画像描画スケールモード = 0;
            スレッド数 = 1;
            カラーモード = 0;
            パラボラ係数 = -1;
            描画タイプ = 1;
            二重星の等級差 = 0;
            二重星の離角 = 0;
            二重星の位置角 = 0;
            主星スペクトル型 = "G5(5600K)";
            伴星スペクトル型 = "G5(5600K)";
            感度 = 100;
            正規化の種類 = 1;
            計算完了時保存する = 0;
            保存データ種別 = 0;
            保存先フォルダ名 = "";
            画素ピッチ = 1.0;
            #endregion

            // A missing file leaves every reset field at its default and marks the parameters as
            // not valid.
            if (File.Exists(Path.Combine(CurrentDirectory, "difr.txt")) == false)
            {
                // 設定ファイルが存在しない場合
                // 入力パラメーター無効
                Enabled = false;
                return;
            }

            // Opened with the same encoding Save uses. An I/O or parse exception below propagates
            // out of Load, and the using block still disposes the reader.
            using (StreamReader sr = new StreamReader(
                Path.Combine(CurrentDirectory, "difr.txt"), Encoding.Default))
            {

                String input;

                // ロードした文字列を判別する
                while (true)
                {
                    input = sr.ReadLine();
                    // ReadLine returns null only at end of file, which ends the loop.
                    if (input == null) break;

                    // Any line, even a blank one or one without '=', marks the parameters valid.
                    // An existing but empty file never gets here, so Enabled keeps its previous
                    // value.
                    Enabled = true; // 入力パラメーター有効

                    // Holds one past the index of the first '=', or 0 when there is none. For
                    // 口径=100 the '=' is at index 2, which gives 3, so the name is the first two
                    // characters 口径 and the value is 100.
                    int eqPosition = 0;

                    for (int i = 0; i < input.Length; i++)
                    {
                        if (input[i] == '=')
                        {
                            eqPosition = i + 1;
                            break;
                        }
                    }

                    // Lines without '=' are skipped. A line that starts with '=' gives 1 here,
                    // produces an empty name, and falls to the default case.
                    if (eqPosition == 0)
                        continue;

                    string parameterName = input.Substring(0, eqPosition - 1).Trim();
                    string parameterValue = input.Substring(eqPosition);

                    // Each case ends with continue, which moves on to the next file line, and a
                    // key seen twice takes its last value. The Convert calls throw FormatException
                    // on empty or non-numeric text and OverflowException beyond Int32 range, which
                    // ends the load with the earlier fields already set.
                    switch (parameterName)
                    {
                        case "口径":
                            口径 = Convert.ToInt32(parameterValue);
                            continue;
                        case "焦点距離":
                            焦点距離 = Convert.ToInt32(parameterValue);
                            continue;
                        case "副鏡径":
                            副鏡径 = Convert.ToInt32(parameterValue);
                            continue;
                        case "支持脚の数":
                            支持脚の数 = Convert.ToInt32(parameterValue);
                            continue;
                        case "支持脚の太さ":
                            支持脚の太さ = Convert.ToInt32(parameterValue);
                            continue;
                        case "像面の大きさ":
                            像面の大きさ = Convert.ToInt32(parameterValue);
                            continue;
                        case "ADSモード":
                            ADSモード = Convert.ToInt32(parameterValue);
                            continue;
                        case "ADS口径1":
                            ADS口径1 = Convert.ToInt32(parameterValue);
                            continue;
                        case "ADS口径2":
                            ADS口径2 = Convert.ToInt32(parameterValue);
                            continue;
                        case "ADS口径3":
                            ADS口径3 = Convert.ToInt32(parameterValue);
                            continue;
                        case "ADS透過率1":
                            ADS透過率1 = Convert.ToInt32(parameterValue);
                            continue;
                        case "ADS透過率2":
                            ADS透過率2 = Convert.ToInt32(parameterValue);
                            continue;
                        case "ADS透過率3":
                            ADS透過率3 = Convert.ToInt32(parameterValue);
                            continue;
                        case "ADSベッセル関数の広がり":
                            ベッセル関数の広がり = Convert.ToInt32(parameterValue);
                            // The spread factor is kept only within 5..60 inclusive. For example,
                            // 70 or 4 is replaced by 30, while 5 and 60 stay as they are.
                            if (ベッセル関数の広がり < 5 || ベッセル関数の広がり > 60)
                            {
                                ベッセル関数の広がり = 30;
                                continue;
                            }
                            continue;
                        case "画像描画スケールモード":
                            画像描画スケールモード = Convert.ToInt32(parameterValue);
                            continue;
                        case "スレッド数":
                            スレッド数 = Convert.ToInt32(parameterValue);
                            continue;
                        case "カラーモード":
                            カラーモード = Convert.ToInt32(parameterValue);
                            continue;
                        case "パラボラ係数":
                            パラボラ係数 = Convert.ToDouble(parameterValue);
                            continue;
                        case "感度":
                            感度 = Convert.ToInt32(parameterValue);
                            continue;
                        case "描画タイプ":
                            描画タイプ = Convert.ToInt32(parameterValue);
                            continue;
                        case "二重星の等級差":
                            二重星の等級差 = Convert.ToDouble(parameterValue);
                            continue;
                        case "二重星の離角":
                            二重星の離角 = Convert.ToDouble(parameterValue);
                            continue;
                        case "二重星の位置角":
                            二重星の位置角 = Convert.ToDouble(parameterValue);
                            continue;
                        case "主星スペクトル型":
                            主星スペクトル型 = parameterValue;
                            continue;
                        case "伴星スペクトル型":
                            伴星スペクトル型 = parameterValue;
                            continue;
                        case "正規化の種類":
                            正規化の種類 = Convert.ToInt32(parameterValue);
                            continue;
                        case "計算完了時保存する":
                            計算完了時保存する = Convert.ToInt32(parameterValue);
                            continue;
                        case "保存データ種別":
                            保存データ種別 = Convert.ToInt32(parameterValue);
                            continue;
                        case "保存先フォルダ名":
                            保存先フォルダ名 = parameterValue;
                            continue;
                        case "画素ピッチ":
                            画素ピッチ = Convert.ToDouble(parameterValue);
                            continue;
                        // Unknown keys are ignored without error.
                        default:
                            continue;
                    }
                }
                sr.Close();
            }
        }
    }
    #endregion
}
