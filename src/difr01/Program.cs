using System;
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
            Application.Run(起動());
        }

        /// <summary>開口と像面を作り、計算画面に渡す</summary>
        public static difrprj 起動()
        {
            difrprj 画面 = new difrprj();
            画面.mySpecdata = new Spec1();
            画面.myImageField = new ImageField();
            画面.ShowImage = true;
            return 画面;
        }
    }
}
