using System.Reflection;

namespace difr01.Tests
{
    /// <summary>画面の非公開のコントロールとハンドラーに、プログラムと同じ道で触れる</summary>
    static class UI
    {
        const BindingFlags 非公開 = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, 非公開).GetValue(form);
        }

        public static void Call(object form, string name, params object[] args)
        {
            form.GetType().GetMethod(name, 非公開).Invoke(form, args);
        }
    }
}
