// Stand-in for the language runtime of the Multi-Language add-in. It keeps no string tables: the
// texts stay the defaults that each assembly's ml.ml_string(id, text) is given. What it does is
// the add-in's broadcast: after the user picks another language (the UI culture of the thread),
// every form that listens to LanguageChanged updates itself.
namespace MLRuntime
{
    public class MLRuntime
    {
        public delegate void LanguageChangedDelegate();

        public static event LanguageChangedDelegate LanguageChanged;

        public static void BroadcastLanguageChanged()
        {
            LanguageChanged?.Invoke();
        }
    }
}
