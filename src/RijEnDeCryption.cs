using System;
using System.IO;
using System.Security.Cryptography;

namespace XML_Parsar
{
    /// <summary>
    /// Rijndael string encryption with a key and IV fixed in this class. Text from Encrypt can only
    /// be decrypted with that same key and IV.
    /// </summary>
    public class RijEnDeCryption
    {
        RijndaelManaged oRijndaelManaged = new RijndaelManaged();

        //declare a 32 byte cryptokey (base64) for en(de)cryption
        string b64key = "LkinLk6ntPkJZe3m4T3rqCVqJyso5ck++Uqm4c8L+rg=";

        //declare a 32 byte initialisation vector (base64)
        string b64iv = "eD3jfFxBCcVC0D2gZNAv8gK37znYy8jnXnQnKczSWBo=";
        
        public string Encrypt(string encData)
        {
            // Errors propagate to the caller here, unlike Decrypt, which returns null.
            try
            {
               //--- read base64 Key to ByteArray ---
                byte[] binkey = System.Convert.FromBase64String(b64key);
                //--- read base64 IV to ByteArray ---
                byte[] biniv = System.Convert.FromBase64String(b64iv);
                // The IV is 32 bytes, and Rijndael requires the IV length to equal the block size,
                // so the block size must be 256 bits. Both sizes are set before CreateEncryptor on
                // every call.
                oRijndaelManaged.BlockSize = 256;
                oRijndaelManaged.KeySize = 256;
                //--- create a Encryptor from the Key and IV ---
                ICryptoTransform encryptor = oRijndaelManaged.CreateEncryptor(binkey, biniv);

                //--- create Memory- and CryptoStream
                MemoryStream msEncrypt = new MemoryStream();
                CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write);

                //--- Transform the Inputstring to ByteArray, and write it to the CryptoStreamWriter
                byte[] strData = System.Text.Encoding.UTF8.GetBytes(encData);
                csEncrypt.Write(strData, 0, strData.Length);
                // FlushFinalBlock writes the padded last block. Without it, ToArray would miss the
                // tail. With the default PKCS7 padding, the output is a multiple of 32 bytes. For
                // example, 10 UTF-8 bytes become 32 bytes, which is 44 base64 characters.
                csEncrypt.FlushFinalBlock();
                //--- Read the CryptoStreamWriter back to ency. ByteArray ---
                byte[] encrypted = msEncrypt.ToArray();
                //--- Transform to Base64 ---
                string b64encString = System.Convert.ToBase64String(encrypted, 0, encrypted.Length);

        //--- return Base64-String ---
                return b64encString;
            }
            catch (Exception ex)
            {
                //--- rethrow the exception ---
                throw ex ;
            }
        }

        /// <summary>
        /// Returns null on any failure, such as bad base64, a wrong key or bad padding, so callers
        /// must check for null instead of catching.
        /// </summary>
        public string Decrypt(string decData)
        {
            try
            {
                string strDecOut = "";
                //--- read base64 Key to ByteArray ---
                byte[] binkey = System.Convert.FromBase64String(b64key);
                //--- read base64 IV to ByteArray ---
                byte[] biniv = System.Convert.FromBase64String(b64iv);
                //--- read base64 chipertext to ByteArray ---
                byte[] sDec = System.Convert.FromBase64String(decData);
                oRijndaelManaged.BlockSize = 256;
                oRijndaelManaged.KeySize = 256;
                //--- create a Decryptor from the Key and the IV ---
                ICryptoTransform decryptor = oRijndaelManaged.CreateDecryptor(binkey, biniv);
                //--- create a MemoryStream for the chipertext ---
                MemoryStream oEncrypted = new MemoryStream(sDec);
                //--- create a CryptoStream from the Memory Stream and the Decryptor ---
                CryptoStream csDecrypt = new CryptoStream(oEncrypted, decryptor, CryptoStreamMode.Read);

                //--- read the Chipertext bytewise back from the CryptoStream ---
                byte[] fromEncrypt = new byte[sDec.Length];
                // Padding only adds bytes, so the plaintext is never longer than sDec and the
                // buffer fits it. Only the first bytesRead bytes are decoded.
                int bytesRead = csDecrypt.Read(fromEncrypt, 0, fromEncrypt.Length);
                strDecOut = System.Text.Encoding.UTF8.GetString(fromEncrypt, 0, bytesRead);
            

                //--- return the UTF-8 string ---
                return strDecOut;
            }
            catch (Exception)
            {
                return null;
            }
        }

    }
}
