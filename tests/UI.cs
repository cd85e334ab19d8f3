/*
 * Reaches the forms' private controls and handlers by reflection. Get reads a field by name, Call
 * invokes a method, and Click calls a handler with a null sender and EventArgs.Empty. 小さな画面 and 計算
 * give tests a ready window and a calculation that blocks until it finishes.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace difr01.Tests
{
    /// <summary>画面の非公開のコントロールとハンドラーに、プログラムと同じ道で触れる</summary>
    static class UI
    {
        /// <summary>
        /// Public is included as well, so the helpers reach fields and methods of either
        /// visibility.
        /// </summary>
        const BindingFlags 非公開 = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object form, string name)
        {
            // An unknown name makes GetField return null, and the test then fails with a
            // NullReferenceException.
            return (T)form.GetType().GetField(name, 非公開).GetValue(form);
        }

        public static void Call(object form, string name, params object[] args)
        {
            form.GetType().GetMethod(name, 非公開).Invoke(form, args);
        }

        public static void Click(object form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>起動と同じ画面を、すぐ計算できる小さな開口 (30mm F10) と像面 (39x30) で開く</summary>
        public static difrprj 小さな画面()
        {
            difrprj 画面 = Program.起動(new DefaultMan());
            画面.mySpecdata.口径 = 30;
            画面.mySpecdata.焦点距離 = 300;
            画面.myImageField = new ImageField(30);
            画面.Show();
            return 画面;
        }

        /// <summary>計算開始を押し、完了を待つ</summary>
        public static void 計算(difrprj 画面)
        {
            Click(画面, "button1_Click");
            完了を待つ(画面);
        }

        public static void 完了を待つ(difrprj 画面)
        {
            Label 状態 = Get<Label>(画面, "label1");
            // Polls up to 3000 times every 10 ms (about 30 seconds), pumping messages so the
            // status label can update; the assertion below fails if "完了" never appears.
            for (int i = 0; i < 3000 && 状態.Text != "完了"; i++) {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.Equal("完了", 状態.Text);
        }
    }
}
