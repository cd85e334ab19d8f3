/*
 * Holds one integer Mode that selects the aperture mask style, with four constants for its values.
 * The parameterless constructor sets 全透過, the copy constructor copies Mode, and the int
 * constructor leaves Mode at the field default 0.
 */
namespace difr01
{
    /// <summary>
    /// 望遠鏡のアポダイゼーションプレートのモードを表現するクラス
    /// </summary>
    public class ApoScreenMode
    {
        /// <summary>単純円形開口を表す整数定数</summary>
        public const int 全透過 = 0;

        /// <summary>三重同心円状開口を表す整数定数</summary>
        public const int 三段半透明マスク = 1;

        /// <summary>コサイン形開口を表す整数定数</summary>
        public const int コサインマスク = 2;

        /// <summary>ベッセル関数型開口を表す整数定数</summary>
        public const int ベッセルマスク = 3;

        /// <summary>
        /// アポダイゼーションプレートモード
        /// </summary>
        public int Mode;

        /// <summary>デフォルトコンストラクタ</summary>
        public ApoScreenMode()
        {
            this.Mode = 全透過;
        }

        /// <summary>コンストラクタ、パラメータはダミーです。</summary>
        public ApoScreenMode(int x)
        {
        }

        /// <summary>コピーコンストラクタ</summary>
        public ApoScreenMode(ApoScreenMode obj)
        {
            // A null obj throws NullReferenceException here.
            this.Mode = obj.Mode;
        }

    }
}
