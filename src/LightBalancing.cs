/*
 * Converts a star's spectral type string into a colour temperature, and that temperature into red,
 * green and blue transmission factors against a 5600 K reference. fromスペクトル型 picks a temperature
 * range from the first letter and a point inside it from the digit, then assigns 色温度. The 色温度
 * setter recomputes the mired values and all three factors, so they always match the last
 * temperature set.
 */
using System;
using System.Drawing;

namespace difr01
{
    public class LightBalancing
    {
        public double 透過率R, 透過率G, 透過率B, ミレッド値, ミレッド差;
        private int my色温度;
        private int 基準色温度;
        public Color c;

        public LightBalancing()
        {
            透過率R = 1;
            透過率G = 1;
            透過率B = 1;
            基準色温度 = 5600;
            色温度 = 5600;
        }

        public int 色温度
        {
            get
            {
                return my色温度;
            }
            // Mired values are one million divided by kelvin; ミレッド差 is reference minus current.
            // For 3000 K: 178.6 - 333.3 = -154.8, so B = 10^(-15.48/22.1) ≈ 0.2, R = 1 and G ≈
            // 0.6. Hotter than the reference dims red instead, and G is always the mean of R and
            // B.
            set
            {
                my色温度 = value;
                ミレッド値 = 1000000 / (double)my色温度;
                ミレッド差 = 1000000 / (double)基準色温度 - ミレッド値;
                if (ミレッド差 > 0)
                {
                    透過率R = Math.Pow(10, -(ミレッド差 / 10) / 22.1);
                    透過率B = 1;
                    透過率G = (透過率R + 透過率B) / 2;
                }
                else
                {
                    透過率B = Math.Pow(10, (ミレッド差 / 10) / 22.1);
                    透過率R = 1;
                    透過率G = (透過率R + 透過率B) / 2;
                }
            }
        }

        /// <summary>
        /// A string shorter than two characters, or a non-digit second character, yields 5, the
        /// middle of the range.
        /// </summary>
        public int サブクラス値(string スペクトル型)
        {
            if (スペクトル型.Length < 2)
                return 5;

            switch (スペクトル型[1])//スペクトル型の２番目の英数字を判定
            {
                case '0':
                    return 0;
                case '1':
                    return 1;
                case '2':
                    return 2;
                case '3':
                    return 3;
                case '4':
                    return 4;
                case '5':
                    return 5;
                case '6':
                    return 6;
                case '7':
                    return 7;
                case '8':
                    return 8;
                case '9':
                    return 9;
                default:
                    return 5;
            }
        }

        /// <summary>
        /// Digit 0 gives the highest temperature and each step lowers it by a tenth of the span, so
        /// 9 never reaches the lowest. G5: 6000 - 700/10*5 = 5650.
        /// </summary>
        private int 色温度等分(int 最低色温度, int 最高色温度, int 分割値)
        {
            return 最高色温度 - (最高色温度 - 最低色温度) / 10 * 分割値;
        }

        /// <summary>
        /// An empty or null string, or a letter not listed, keeps the 5600 K reference. Matching is
        /// case-sensitive.
        /// </summary>
        public void fromスペクトル型(string スペクトル型)
        {
            int 返します = 基準色温度;

            if (スペクトル型 == null || スペクトル型 == "")
            {
                色温度 = 返します;
                return ;
            }

            switch (スペクトル型[0])
            {
                case 'O'://30000 - 50000くらい
                    返します = 色温度等分(30000, 50000, サブクラス値(スペクトル型));
                    break;
                case 'B'://10000 - 30000くらい
                    返します = 色温度等分(10000, 30000, サブクラス値(スペクトル型));
                    break;
                case 'A':
                    返します = 色温度等分(7500, 10000, サブクラス値(スペクトル型));
                    break;
                case 'F':
                    返します = 色温度等分(6000, 7500, サブクラス値(スペクトル型));
                    break;
                case 'G':
                    返します = 色温度等分(5300, 6000, サブクラス値(スペクトル型));
                    break;
                case 'K':
                    返します = 色温度等分(4000, 5300, サブクラス値(スペクトル型));
                    break;
                case 'M': //3000 - 4000くらい
                    返します = 色温度等分(3000, 4000, サブクラス値(スペクトル型));
                    break;
                case 'L':
                    返します = 色温度等分(1000, 3000, サブクラス値(スペクトル型));
                    break;
                case 'T':
                    返します = 色温度等分(750, 1000, サブクラス値(スペクトル型));
                    break;
                case 'C':
                case 'D':
                case 'E':
                case 'H':
                case 'I':
                case 'J':
                case 'N':
                default:

                     break;
                
            }

            色温度 = 返します;
        }
    }
}
