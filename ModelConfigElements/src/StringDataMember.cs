/*
 * Wraps a string that falls back to a fixed default until a value is set.
 */
namespace ModelConfigElements
{
    internal class StringDataMember
    {
        private string defaultValue;
        private string value;

        public StringDataMember(string defaultValue)
        {
            this.defaultValue = defaultValue;
        }

        public string Value
        {
            get
            {
                // A read while unset copies the default into the field; assigning null later makes
                // the next read return the default again.
                value = (value == null) ? defaultValue : value;
                return value;
            }
            set
            {
                this.value = value;
            }
        }
    }

}
