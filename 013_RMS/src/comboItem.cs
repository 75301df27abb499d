/*
 * Pairs a display text with any value; ToString returns the text, so list controls show it.
 */
namespace RMS
{
    class comboItem
    {
        public string Text;
        public object Value;
        public comboItem(string text, object value)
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
