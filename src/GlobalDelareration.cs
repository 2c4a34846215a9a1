using System;
using System.Windows.Forms;

namespace XML_Parsar
{
    /// <summary>
    /// What the forms share: the database and where it lies, the cipher, and what each logged statement is filed under.
    /// </summary>
    public static class GlobalDelareration
    {
        public static string ConnectionString = "Server=.\\SADATABASE;AttachDbFilename=" + Application.StartupPath + "\\Database\\OvalDef.mdf; Database=OvalDef; Trusted_Connection=Yes;";
        public static DataAccess DBAccess;
        public static RijEnDeCryption Crypto = new RijEnDeCryption();
        public static DateTime LogDate;
        public static string LogDefinitionID;
        public static string LogFileName;
    }
}
