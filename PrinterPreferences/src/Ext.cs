namespace PrinterPreferences
{
    public static class Ext
    {
        /// <summary>
        /// Copies every public property that can be both read and written from source to target.
        /// </summary>
        public static void CopyAllTo<T>(T source, T target)
        {
            foreach (var property in typeof(T).GetProperties())
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(target, property.GetValue(source, null), null);
                }
            }
        }
    }
}
