using System.Collections.Generic;

namespace JalsaLia.UserControlAdditions
{
    /// <summary>
    /// The entries of a selection list (value, display text, help, print text). A derived class
    /// fills the list in createDataSource; generate builds it again, e.g. after a language change.
    /// </summary>
    public abstract class ComboBoxDataSet
    {
        protected List<ComboBoxItem> list = new List<ComboBoxItem>();

        protected ComboBoxDataSet()
        {
            generate();
        }

        protected abstract void createDataSource();

        public void generate()
        {
            list.Clear();
            createDataSource();
        }

        /// <summary>
        /// The entries in list order, e.g. as the items of a combo box.
        /// </summary>
        public List<ComboBoxItem> Items
        {
            get { return list; }
        }

        /// <summary>
        /// The entry with this value. A value that has no entry gets one that shows the number.
        /// </summary>
        public ComboBoxItem getItem(int value)
        {
            ComboBoxItem item = list.Find(x => x.Value == value);
            if (item != null) return item;
            string text = value == int.MaxValue ? "?" : value.ToString();
            return new ComboBoxItem(value, text, "", "", 0, text);
        }
    }
}
