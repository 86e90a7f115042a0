namespace Vision.Forms
{
    /// <summary>
    ///	Tipos de datos de dominio permitidos en la aplicación
    /// Strings are used in the translations table - case sensitive
    /// </summary>
    public enum DataTypeConstants
    {
        /// <summary>
        /// Domain data type StringType
        /// </summary>
        StringType = 0,
        /// <summary>
        /// Domain data type ByteType
        /// </summary>
        ByteType = 1,
        /// <summary>
        /// Domain data type Int16Type
        /// </summary>
        Int16Type = 2,
        /// <summary>
        /// Domain data type Int32Type
        /// </summary>
        Int32Type = 3,
        /// <summary>
        /// Domain data type Int64Type
        /// </summary>
        Int64Type = 4,
        /// <summary>
        /// Domain data type SingleType
        /// </summary>
        SingleType = 5,
        /// <summary>
        /// Domain data type DoubleType
        /// </summary>
        DoubleType = 6,
        /// <summary>
        /// Domain data type DecimalType
        /// </summary>
        DecimalType = 7,
        /// <summary>
        /// Domain data type DateTimeType
        /// </summary>
        DateTimeType = 8,
        /// <summary>
        /// Domain data type NameType
        /// </summary>
        NameType = 9,
        /// <summary>
        /// Domain data type MoneyType
        /// </summary>
        MoneyType = 10
    }
}
