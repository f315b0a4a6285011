namespace ModelConfigElements
{
    /// <summary>
    /// Holds a default and an optional override; unset means the default is used.
    /// </summary>
    class IntDataMember
    {
        int defaultValue;
        int? value;

        /// <summary>
        /// Takes in a default value and overrides when a value is set.
        /// </summary>
        /// <param name="defaultValue"></param>
        public IntDataMember(int defaultValue)
        {
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// Gets the value represented by this particular int data member in the model config.
        /// If the value is not set, it returns the default.
        /// </summary>
        public int Value
        {
            get
            {
                // Reading stores the default into the field, so after the first read the value
                // counts as set.
                value = value == null ? defaultValue : value;
                return (int)value;
            }
            set
            {
                // Setting a value replaces the default for every later read.
                this.value = value;
            }
        }
    }
}
