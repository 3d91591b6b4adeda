namespace dorronor.Utils
{
    /// <summary>
    /// A value with its display text, for lists bound by DisplayMember "Text" and ValueMember
    /// "Value".
    /// </summary>
    public class SzValueDescr<T>
    {
        private T _value;

        public SzValueDescr(T pValue)
        {
            _value = pValue;
            Text = pValue.ToString();
        }

        public T Value
        {
            get { return _value; }
        }

        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
