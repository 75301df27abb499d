using System;
using System.Windows.Forms;

namespace IGSS
{
    /// <summary>
    /// Adds a label-/value-pair in such a way that a combo box will display a label
    /// and hiding a value.
    /// </summary>
    public class ComboItem<T>
    {
        public T id;
        public string name;

        public ComboItem(T id,string name)
        {
            this.id   = id;
            this.name = name;
        }

        public override string ToString()
        {
            return this.name;
        }

        // set the combo-box to display the item holding this value
        public static void setSelectedItem(ComboBox c,T id)
        {
            foreach (object v in c.Items)
            {
                // Every item in the combo box must be a ComboItem<T>, or the cast throws.
                ComboItem<T> item = (ComboItem<T>)v;
                // A null id on an item throws NullReferenceException here.
                if (item.id.Equals(id) == true)
                {
                    c.SelectedItem = v;
                    break;
                }
            }
        }
    }

    public class TextAndValueComboItem
    {
        public string Text; // Displayed text
        public object Value; // Value associated with this menu item. This value will be returned to the client.
        public TextAndValueComboItem(string text, object value)
        {
            Text = text;
            Value = value;
        }
        public override string ToString()
        {
            return Text;
        }
    }

}
