/*
 * Holds one shared, bindable set of layout widths that change with the UI language. Each setter
 * raises a property-changed notification, so bound views resize when SetLangChange swaps between
 * the Chinese values and the wider values used for any other language.
 */
using GalaSoft.MvvmLight;

namespace FrameWork.GlobalCommon.CommonApplication
{
    /// <summary>
    /// 多语言参数
    /// </summary>
    public class LangParamsValue : ViewModelBase//单例模式
    {
        /// <summary>
        /// The private constructor makes Instance the only way to get an object.
        /// </summary>
        private LangParamsValue() { }
        /// <summary>
        /// 语言参数实例
        /// </summary>
        public static LangParamsValue Instance
        {
            get
            {
                // This outer check skips the lock once the instance exists.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // This second check, inside the lock, keeps two threads that both passed
                        // the outer check from each creating an instance.
                        if (instance == null)
                        {
                            instance = new LangParamsValue();
                        }
                    }
                }

                return instance;
            }
        }

        private static readonly object syncRoot = new object();
        private static LangParamsValue instance;
        /// <summary>
        /// LANG
        /// </summary>
        private double _titleWidth = 35;
        /// <summary>
        /// LANG
        /// </summary>
        public double TitleWidth
        {
            get
            {
                return _titleWidth;
            }
            set
            {
                _titleWidth = value;
                // The name string must match the property name exactly for bindings to refresh.
                // The event is raised even when the value is unchanged.
                RaisePropertyChanged("TitleWidth");
            }
        }

        private int tabItemWidth = 85;
        /// <summary>
        /// LANG
        /// </summary>
        public int TabItemWidth
        {
            get
            {
                return tabItemWidth;
            }
            set
            {
                tabItemWidth = value;
                RaisePropertyChanged("TabItemWidth");
            }
        }

        private int correctWidth = 68;
        /// <summary>
        /// LANG
        /// </summary>
        public int CorrectWidth
        {
            get
            {
                return correctWidth;
            }
            set
            {
                correctWidth = value;
                RaisePropertyChanged("CorrectWidth");
            }
        }

        /// <summary>
        /// Lang切换时候设置的控件的参数
        /// </summary>
        /// <param name="lang"></param>
        public void SetLangChange(string lang)
        {
            // This is an exact, case-sensitive match. "zh-cn", "zh" and null all fall to the else
            // branch.
            if (lang == "zh-CN")
            {
                // These equal the field initializers, so switching back to Chinese restores the
                // startup layout.
                TitleWidth = 35;
                TabItemWidth = 85;
                CorrectWidth = 68;
            }
            else
            {
                // Wider widths are used for every other language.
                TitleWidth = 70;
                TabItemWidth = 130;
                CorrectWidth = 88;
            }
        }
    }
}
