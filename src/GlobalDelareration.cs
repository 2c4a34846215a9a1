using System;

namespace XML_Parsar
{
    /// <summary>
    /// What the forms share: the database, the cipher, and what each logged statement is filed under.
    /// </summary>
    public static class GlobalDelareration
    {
        public static DataAccess DBAccess;
        public static RijEnDeCryption Crypto = new RijEnDeCryption();
        public static DateTime LogDate;
        public static string LogDefinitionID;
        public static string LogFileName;
    }
}
