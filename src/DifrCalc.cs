/*
 * Computes the far-field complex amplitude over an image grid by summing, for each image point,
 * the contributions of all nonzero pixels of an aperture density map. Each instance handles rows
 * StartLine, StartLine+StepLine, and so on, so instances with different start lines can share one
 * image. The real part goes into the 電界 arrays and the imaginary part into the matching 磁界 arrays.
 * The callback gets each finished row and stops the work by returning false, and -1 is always sent
 * at the end.
 */
namespace difr01
{
    /// <summary>計算の進み（行番号、終了は -1）を知らせるコールバック。false で中止</summary>
    public delegate bool FCallback(int lineCount);

    /// <summary>
    /// 円形開口の集光パターンを計算するクラス
    /// </summary>
    public class DifrCalc
    {
        /// <summary>同時計算数を決める値（マルチスレッド用）</summary>
        static public int プロセッサの数 = 2;

        /// <summary>スペクトルデータをあらわすオブジェクト</summary>
        public Spec1 mySpecdata;

        /// <summary>描像面情報を表すオブジェクト</summary>
        public ImageField myImageField;

        /// <summary>計算回数 単位時間を決める要素</summary>
        public int waitMsec;

        /// <summary>カラーチャンネル (0:Red 1:Green 2:Blue)</summary>
        public int colorChannel;

        /// <summary>スレッドの開始行</summary>
        public int StartLine;

        /// <summary>スレッドのステップ</summary>
        public int StepLine;

        /// <summary>コールバックメソッドへのデリゲート</summary>
        private FCallback callback;

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="colorChannel">カラーチャンネル (0:Red 1:Green 2:Blue)</param>
        /// <param name="callbackDelegate">コールバックメソッドへのデリゲート</param>
        public DifrCalc(int colorChannel, FCallback callbackDelegate) // コンストラクター
        {
            // This constructor leaves mySpecdata and myImageField null, so both must be assigned
            // before calc.
            this.callback = callbackDelegate;
            this.colorChannel = colorChannel;
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="Specdata">スペクトルデータ</param>
        /// <param name="ImageFieldData">描像面情報</param>
        /// <param name="colorChannel">カラーチャンネル (0:Red 1:Green 2:Blue)</param>
        /// <param name="callbackDelegate">コールバックメソッドへのデリゲート</param>
        public DifrCalc(Spec1 Specdata, ImageField ImageFieldData, int colorChannel, FCallback callbackDelegate) // コンストラクター
        {
            this.mySpecdata = Specdata;
            this.myImageField = ImageFieldData;
            this.callback = callbackDelegate;
            this.colorChannel = colorChannel;
        }

        /// <summary>
        /// 開口の遠方場（フラウンホーファー回折）を StartLine から StepLine おきに計算する
        /// </summary>
        public void calc()
        {
            // Converts the pixel pitch from μm to mm, so 1.0 becomes 0.001 mm between neighbouring
            // image points.
            double ピッチ = myImageField.画素ピッチ / 1000.0;   // mm
            mySpecdata.位相差マップ.仮想口径 = mySpecdata.口径;

            // StepLine must be at least 1, otherwise y never advances.
            for (int y = StartLine; y < myImageField.Height; y += StepLine)
            {
                // Integer division puts the centre at row Height/2, so for Height 512, row 256 has
                // Y = 0.
                double Y = (y - myImageField.Height / 2) * ピッチ;
                for (int x = 0; x < myImageField.Width; x++)
                {
                    double X = (x - myImageField.Width / 2) * ピッチ;
                    // Colour mode evaluates three wavelengths given in mm (600, 520 and 440 nm).
                    // Otherwise a single 589.6 nm result is stored only in the G arrays.
                    if (myImageField.ColorMode == ImageField.cColorMode)
                    {
                        電界計算(X, Y, 600E-6, out myImageField.real_image_R電界[x, y], out myImageField.real_image_R磁界[x, y]);
                        電界計算(X, Y, 520E-6, out myImageField.real_image_G電界[x, y], out myImageField.real_image_G磁界[x, y]);
                        電界計算(X, Y, 440E-6, out myImageField.real_image_B電界[x, y], out myImageField.real_image_B磁界[x, y]);
                    }
                    else
                    {
                        電界計算(X, Y, 589.6E-6, out myImageField.real_image_G電界[x, y], out myImageField.real_image_G磁界[x, y]);
                    }
                }
                if (waitMsec > 0) System.Threading.Thread.Sleep(waitMsec);
                // Returning false stops after the current row, and the -1 call below still runs.
                if (!callback(y)) break;
            }
            callback(-1);
        }

        /// <summary>
        /// 像面の一点 (X, Y) (mm) での複素振幅。開口の 1 画素 = 1mm、波長 lambda (mm)
        /// </summary>
        private void 電界計算(double X, double Y, double lambda, out double 実部, out double 虚部)
        {
            int[,] 濃度 = mySpecdata.濃度マップ;
            int 幅 = 濃度.GetLength(0), 高さ = 濃度.GetLength(1);
            double f = mySpecdata.焦点距離;
            double d = mySpecdata.デフォーカス量;
            double k = 2 * System.Math.PI / lambda;
            実部 = 0;
            虚部 = 0;
            for (int iy = 0; iy < 高さ; iy++)
            {
                // Aperture coordinates are centred on the middle of the map, in pixel units. For
                // width 100, ix 0 gives u = -49.5.
                double v = iy - (高さ - 1) / 2.0;
                for (int ix = 0; ix < 幅; ix++)
                {
                    if (濃度[ix, iy] == 0) continue;
                    double u = ix - (幅 - 1) / 2.0;
                    // The path difference sums a tilt term for the image point, a quadratic
                    // defocus term scaled by d, and the per-pixel value from the phase map.
                    double 光路差 = (u * X + v * Y) / f + d * (u * u + v * v) / (2 * f * f) + mySpecdata.位相差マップ.位相差(ix, iy);
                    // Density 255 gives amplitude 1.0. Zero-density pixels are skipped above
                    // because they add nothing to the sum.
                    double 振幅 = 濃度[ix, iy] / 255.0;
                    実部 += 振幅 * System.Math.Cos(k * 光路差);
                    虚部 += 振幅 * System.Math.Sin(k * 光路差);
                }
            }
            実部 /= f;
            虚部 /= f;
        }
    }
}
