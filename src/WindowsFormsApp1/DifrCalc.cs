namespace difr01
{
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
        public int waitSec;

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




    }
}
